/*
 * Lets the user buy an upgrade with in-app currency from their wallet. Start checks the product's
 * category and builds a display price from the product's price and its currency product's name.
 * DoUpgrade asks the user to confirm in a dialog. A positive answer runs the purchase through the
 * product service on a worker thread, sets the dialog's result and refreshes the purchase-related
 * properties. CanUpgrade also requires the wallet balance in the product's currency to cover the
 * price.
 */
using System;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    /// <summary>
    /// Base logic for internal currency, using which the task is performed on the backend
    /// </summary>
    public class InternalUpgradeViewModelBase : UpgradeViewModelBase
    {
        public const ProductCategory SupportedProductCategory = ProductCategory.External;

        private readonly IAuthenticationContext authenticationContext;
        private readonly IUserWalletStore userWalletStore;

        /// <summary>
        /// The constructor hands ProductCategory.Internal to the base, so Start only accepts
        /// products whose category is Internal.
        /// </summary>
        public InternalUpgradeViewModelBase(IDialogCallbackService dialogService,
            IUserInventory userInventory,
            IPurchasingService purchasingService,
            IExternalProductService productService,
            IProductStore productStore,
            IAnalyticsService analyticsService,
            IAuthenticationContext authenticationContext,
            IUserWalletStore userWalletStore)
            : base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, ProductCategory.Internal)
        {
            // DoUpgrade passes this same handler to ShowDialog, so both routes lead to
            // ConfirmInternalPurchase.
            this.RegisterCallback<bool>(res => ConfirmInternalPurchase(res));
            this.authenticationContext = authenticationContext;
            this.userWalletStore = userWalletStore;
        }

        #region Upgrading functionality

        protected override async void DoUpgrade()
        {
            // This is the base CanUpgrade rule without the wallet check. Because productInfo is
            // only set in Start, no dialog appears before Start has run.
            if (!this.AlreadyUpgraded && this.productInfo != null)
            {
                this.ShowDialog<AlertViewModel, bool>(res => ConfirmInternalPurchase(res),
                    AlertViewModel.CreateAlertBundle(this.Resources.GetString("GetThisUpgrade"),
                        string.Format(this.Resources.GetString("ImproveYourGame"), this.Product.Name, this.Product.Price),
                        true, "ModalShopInternalOk", "ModalShopInternalCancel"));
            }
        }

        private async Task ConfirmInternalPurchase(bool dialogResult)
        {
            // A false result (the user cancelled) ends here with no purchase.
            if (dialogResult)
            {
                // The task is not awaited, so this method returns before the purchase completes.
                Task.Run(async () =>
                    {
                        var result = await this.productService.PurchaseProduct(this.Product);
                        // The purchase's success flag becomes this dialog view model's bool
                        // result.
                        this.SetResult(result.Success);

                        // Update those properties through a background thread
                        this.UpdateProductPurchaseInformation();
                    });
            }
        }

        protected override bool CanUpgrade()
        {
            bool canUpgrade = base.CanUpgrade();

            // The price is counted in a separate currency product. If that product is missing from
            // the store, upgrading stays disabled.
            var currencyProduct = this.productStore.Get().FirstOrDefault(p => p.Id == this.Product.CurrencyProductId);
            if (currencyProduct == null)
            {
                return false;
            }

            // The currency product's type selects which wallet currency balance is checked.
            var currencyAmount = this.userWalletStore.Get().Currencies[Currency.GetCurrencyType(currencyProduct.ProductType)].Amount;
            var amountRequired = this.Product.Price;

            // Example: a balance of 50 against a price of 40 gives true, provided the base allows
            // it. A balance of 30 gives false.
            return currencyAmount >= amountRequired && amountRequired != null && canUpgrade;
        }
        #endregion

        #region Start

        public async override void Start()
        {
            base.Start();

            if (this.Product == null || this.Product.ProductCategory != this.supportedProductCategory)
            {
                throw new NotSupportedException("Product category is not supported");
            }

            var currencyProduct = this.productStore.Get().FirstOrDefault(p => p.Id == this.Product.CurrencyProductId);

            // Example: a price of 40 with a currency product named "Gems" gives "40 Gems". A
            // missing currency product formats as empty, giving "40 ".
            this.productInfo = new ProductInfo("", this.Product.Name, string.Format("{0} {1}", this.Product.Price.ToString(), currencyProduct != null ? currencyProduct.Name : null));

            // This refreshes UpgradeTitle and the command's can-execute state now that productInfo
            // exists.
            this.UpdateProductPurchaseInformation(); // The base implementation
        }
        #endregion
    }
}
