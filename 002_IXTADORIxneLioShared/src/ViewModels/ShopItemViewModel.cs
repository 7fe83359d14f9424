/*
 * Drives one shop entry: it exposes the product's name, price, ownership and buy state to bound
 * views and runs the buy and details flows. Buying goes from BuyProduct (with a confirmation alert
 * for internal products) to ConfirmedPurchase and then ExecutePurchase on a background task. That
 * task calls the external product service, shows any store message, then runs HandlePurchase,
 * UpdateProductInformation and TrackPurchase. The details dialogs also feed their bool result into
 * HandlePurchase, which on success refreshes this item and asks the owning shop view model to
 * refresh every item. ProductName and Price stay unset until Start or a purchase runs
 * UpdateProductInformation.
 */
using System;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Cirrious.MvvmCross.ViewModels;
    using IXTADOR.IxneLio.Shared.Extensions;
    using IXTADOR.IxneLio.Shared.Services.Analytics;
    using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
    using IXTADOR.IxneLio.Shared.Services.InAppBilling;
    using IXTADOR.IxneLio.Shared.ViewModels.Base;

    public class ShopItemViewModel : BaseViewModel, IShopItemViewModel
    {
        private LocalizedProduct _product;
        private string _productName;
        private string _price;
        protected IMvxCommand _buyCommand;
        protected IMvxCommand _goDetailsCommand;
        private readonly IUserInventory _userInventory;
        private readonly IAnalyticsService _analyticsService;
        private readonly IEnumerable<ProductInfo> _productsInfo;
        private readonly IProductStore productStore;
        private readonly IUserWalletStore userWalletStore;
        private readonly IShopViewModel shopViewModel;
        private readonly IExternalProductService productService;
        private readonly IConversionTrackingService conversionTrackingService;
        private readonly bool allowBuy;
        private bool isCurrencyBrainpower;

        public LocalizedProduct Product { get { return this._product; } set { this._product = value; } }

        public string ProductName { get { return this._productName; } set { this._productName = value; this.RaisePropertyChanged(() => this.ProductName); } }

        /// <summary>
        /// Only currency products are reported as not purchasable; every other category returns
        /// true.
        /// </summary>
        public bool Purchasable { get { return this.Product.ProductCategory != ProductCategory.Currency; } }

        public string Price { get { return this._price; } set { this._price = value; this.RaisePropertyChanged(() => this.Price); } }

        /// <summary>
        /// Store-category products can be bought only while not owned. Any other category can be
        /// bought exactly when the product store holds a product whose Id equals this product's
        /// CurrencyProductId, and ownership is not checked there.
        /// </summary>
        public virtual bool CanBuy
        {
            get
            {
                bool isNotOwned = !this.IsInInventory;

                if (this.Product.ProductCategory == ProductCategory.StoreCategory)
                {
                    return isNotOwned;
                }

                // The product store is queried on every read, and that includes each can-execute
                // check of the buy command.
                LocalizedProduct tempProduct = this.productStore.Get().FirstOrDefault(p => p.Id == this.Product.CurrencyProductId);

                if (tempProduct == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The getter is true only when the flag was set and the product is not owned, so buying
        /// flips it to false without the setter running.
        /// </summary>
        public bool IsCurrencyBrainpower { get { return this.isCurrencyBrainpower && !this.IsInInventory; } set { this.isCurrencyBrainpower = value; this.RaisePropertyChanged(() => this.IsCurrencyBrainpower); } }

        /// <summary>
        /// This is computed on each read with no backing field, so bound views see a change only
        /// when PropertyChanged is raised for it.
        /// </summary>
        public bool IsInInventory => this._userInventory.HasProduct(this.Product);

        public IMvxCommand BuyCommand => this._buyCommand;

        public IMvxCommand GoDetailsCommand => this._goDetailsCommand;

        public ShopItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, LocalizedProduct product, IUserInventory userInventory, IAnalyticsService analyticsService, IEnumerable<ProductInfo> productsInfo, IProductStore productStore, IUserWalletStore userWalletStore, IShopViewModel shopViewModel, IExternalProductService productService, IConversionTrackingService conversionTrackingService)
            : base(dialogService, authenticationContext)
        {
            RegisterCallback<bool>(a => HandlePurchase(a));
            RegisterCallback<bool>(a => ConfirmedPurchase(a));
            
            this._userInventory = userInventory;
            this._productsInfo = productsInfo;
            this.productStore = productStore;
            this.userWalletStore = userWalletStore;
            this.shopViewModel = shopViewModel;
            this.productService = productService;
            this.conversionTrackingService = conversionTrackingService;
            this.Product = product;
            this._analyticsService = analyticsService;
            this._goDetailsCommand = new Command(this.GoDetails);
            // The buy button's enabled state follows CanBuy, and FixButtonsStatus makes the
            // command re-evaluate it.
            this._buyCommand = new Command(this.BuyProduct, () => this.CanBuy);
        }

        private async void BuyProduct()
        {
            // Store and currency products go straight to the purchase. Internal products first
            // show an alert with the product name and current Price, and only a true result
            // proceeds.
            if (this.Product.ProductCategory != ProductCategory.InternalProduct)
            {
                await this.ConfirmedPurchase(true);
            }
            else
            {

                this.ShowDialog<AlertViewModel, bool>(
                    (res) => this.ConfirmedPurchase(res),
                    AlertViewModel.CreateAlertBundle(
                    this.Resources.GetString("GetThisUpgrade"),
                    string.Format(this.Resources.GetString("ImproveYourGame"), this.Product.Name, this.Price),
                    true,
                    "ModalShopInternalOk",
                    "ModalShopInternalCancel"));
            }
        }
        
        private async Task ConfirmedPurchase(bool dialogResult)
        {
            if (dialogResult)
            {
                // Task.Run starts the purchase off the calling thread, so the service call and its
                // alert do not run on the thread that raised the command.
                await Task.Run(() => this.ExecutePurchase());
            }
        }

        private async Task ExecutePurchase()
        {
            // A purchase the store refuses shows the store's message and counts as not bought.
            var purchaseResult = await this.InvokeService(() => this.productService.PurchaseProduct(this.Product))
                ?? new PurchaseTransactionResult(false);

            if (!purchaseResult.ResultMessage.IsNullOrEmpty())
            {
                AlertViewModel.Show(this.Resources.GetString("ShopBundleTitle"), purchaseResult.ResultMessage, false, "ShopBundleOkButton");
            }

            // These steps run whether or not the purchase succeeded. TrackPurchase runs after
            // UpdateProductInformation, so it reports the freshly updated Price.
            this.HandlePurchase(purchaseResult.Success);
            this.UpdateProductInformation();
            this.TrackPurchase();
        }

        public override async void Start()
        {
            base.Start();
            this.UpdateProductInformation();
        }

        public void GoDetails()
        {
            // Only store-category and internal products open a details dialog; any other category,
            // such as currency, does nothing here.
            if (this._product.ProductCategory ==  ProductCategory.StoreCategory)
            {
                this.HandleDetailsStoreProduct();
                return;
            }

            if (this._product.ProductCategory == ProductCategory.InternalProduct)
            {
                this.HandleDetailsInternalProduct();
            }            
        }

        private void HandleDetailsInternalProduct()
        {
            if (this._product.ProductCategory == ProductCategory.InternalProduct)
            {
                // Internal bundles open no dialog but still log the details analytics event below.
                if (!this.Product.IsBundle())
                {
                    this.ShowDialog<InternalProductUpgradeViewModel, bool>(
                        (r) => this.HandlePurchase(r),
                        new { productId = this.Product.Id });
                }

                this._analyticsService.TrackEvent("Button clicked: Product details", this.Product.GetStoreId(App.SystemSettings.PlatformType), "Triggered on: Shop");
            }
        }

        private void HandleDetailsStoreProduct()
        {
            if (this._product.ProductCategory == ProductCategory.StoreCategory)
            {
                // Store bundles and single store products use different dialog view models. Both
                // receive the product Id as an anonymous object and pass their bool result to
                // HandlePurchase.
                if (this.Product.IsBundle())
                {
                    this.ShowDialog<StoreProductBundleUpgradeViewModel, bool>(
                        (r) => this.HandlePurchase(r),
                        new { productId = this.Product.Id });
                }
                else
                {
                    this.ShowDialog<ProductUpgradeViewModel, bool>(
                      (r) => this.HandlePurchase(r),
                      new { productId = this.Product.Id });
                }

                this._analyticsService.TrackEvent("Button clicked: Product details", this.Product.GetStoreId(App.SystemSettings.PlatformType), "Triggered on: Shop");
            }
        }

        /// <summary>
        /// A false result does nothing. A true result starts a background task that is not awaited.
        /// The task waits 500 ms, re-raises every property, then refreshes all shop items, which
        /// includes this one again.
        /// </summary>
        private async void HandlePurchase(bool result)
        {
            if (result)
            {
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    this.RaiseAllPropertiesChanged();
                    this.shopViewModel.RefreshAllItems();
	            });
            }
        }

        protected virtual void UpdateProductInformation()
        {
            this.ProductName = this._product.Name;

            // A store product whose info list is present takes its price string from the
            // ProductInfo matched by the platform store id. If no entry matches, Price keeps its
            // previous value, which is null on the first call. Every other case, including a store
            // product with a null info list, shows the numeric Price as text and sets the currency
            // flag to true.
            if (Product.ProductCategory == ProductCategory.StoreCategory && this._productsInfo != null)
            {
                string id = Product.GetStoreId(App.SystemSettings.PlatformType);
                var product = this._productsInfo.FirstOrDefault(p => p.StoreProductId == id);

                if (product != null)
                {
                    this.Price = product.Price;
                }
            }
            else
            {
                this.Price = this.Product.Price.ToString();
                this.IsCurrencyBrainpower = true;
            }

            // IsInInventory has no setter, so its change must be announced explicitly.
            this.RaisePropertyChanged(() => this.IsInInventory);
        }

        public async void RefreshInventoryStatus()
        {
            this.RaisePropertyChanged(() => this.IsInInventory);
            this.RaisePropertyChanged(() => this.IsCurrencyBrainpower);
            // RaiseCanExecuteChanged updates a bound button, so it is marshalled to the main
            // thread.
            this.InvokeOnMainThread(this.FixButtonsStatus);
        }

        private void TrackPurchase()
        {
            // Only store-category purchases are reported to conversion tracking. They are reported
            // with the Price string, which may still be null if no store info matched.
            if (this.Product.ProductCategory == ProductCategory.StoreCategory)
            {
                this.conversionTrackingService.InAppPurchase(this.Price);
            }
        }
        
        private void FixButtonsStatus()
        {
            // fix for checking button enabled
            this._buyCommand.RaiseCanExecuteChanged();
        }
    }
}
