/*
 * Base view model for an upgrade screen. Init finds the product by id in the product store, and
 * ownership is read from the user inventory on each access. The Upgrade command runs DoUpgrade,
 * guarded by CanUpgrade; subclasses override both and call UpdateProductPurchaseInformation to
 * refresh the title, the command state and the visibility flags on the main thread. When the
 * product is owned and is a training or a bundle, the GoTrainings button replaces the upgrade
 * button and opens the trainings list at the product's difficulty.
 */
using System;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;
using System.Windows.Input;
using System.Linq.Expressions;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.ViewModelStateConverters;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.Plugins.File;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    /// <summary>
    /// Base logic for validation is there the product type is supported
    /// </summary>
    public class UpgradeViewModelBase : BaseDialogViewModel<bool>
    {
        /// <summary>
        /// This field is kept so UpdateProductPurchaseInformation can raise its can-execute change.
        /// </summary>
        internal MvxCommand upgrade;
        private MvxCommand goTrainings;

        internal readonly IProductStore productStore;

        internal readonly IUserInventory userInventory;
        internal readonly IPurchasingService purchasingService;
        internal readonly IExternalProductService productService;

        /// <summary>
        /// While this is null, CanUpgrade is false and UpgradeTitle falls back to "BuyNow".
        /// Subclasses set it, as the internal-currency subclass does in Start.
        /// </summary>
        internal ProductInfo productInfo;

        internal readonly IAnalyticsService analyticsService;

        /// <summary>
        /// The category is supplied by the subclass; the internal-currency subclass compares the
        /// product against it in Start.
        /// </summary>
        internal readonly ProductCategory supportedProductCategory;

        #region Properties

        [ViewModelState(typeof(LocalizedProductStateConverter))]
        public LocalizedProduct Product { get; set; }

        public ICommand Upgrade { get { return this.upgrade; } }

        public ICommand GoTrainings { get { return this.goTrainings; } }
        
        /// <summary>
        /// Exactly one of the two buttons is visible at any time.
        /// </summary>
        public bool UpgradeVisible { get { return !GoTrainingsVisible; } }

        public bool GoTrainingsVisible
        {
            get
            {
                // Example: an owned training gives true. An owned product of another type gives
                // false, so Upgrade stays visible while CanUpgrade keeps it disabled.
                return this.Product != null && this.AlreadyUpgraded && (this.Product.ProductType == ProductTypes.Training || this.Product.ProductType == ProductTypes.Bundle);
            }
        }

        public bool AlreadyUpgraded { get { return this.userInventory.HasProduct(this.Product); } }

        #endregion

        public UpgradeViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, 
            IUserInventory userInventory, 
            IPurchasingService purchasingService,
            IExternalProductService productService,
            IProductStore productStore, 
            IAnalyticsService analyticsService, 
            ProductCategory supportedProductCategory) : base(dialogService, authenticationContext)
        {
            this.userInventory = userInventory;
            this.purchasingService = purchasingService;
            this.productService = productService;
            this.productStore = productStore;
            this.analyticsService = analyticsService;

            this.supportedProductCategory = supportedProductCategory;

            // The delegates bind to the virtual methods, so subclass overrides of DoUpgrade and
            // CanUpgrade take effect.
            this.upgrade = new Command(this.DoUpgrade, this.CanUpgrade);
            this.goTrainings = new Command(() =>
                {
                    if (this.Product != null)
                    {
                        if (this.Product.ProductType == ProductTypes.Training || this.Product.ProductType == ProductTypes.Bundle)
                        {
                            // This default is used for bundles whose metadata cannot be read.
                            var difficulty = TrainingDifficulty.Begginer;

                            if (this.Product.ProductType == ProductTypes.Training)
                            {
                                // For a single training, the difficulty comes from the training
                                // built from the product for the current platform.
                                Training training = Training.FromProduct(this.Product, App.SystemSettings.PlatformType);
                                difficulty = training.Difficulty;
                            }
                            else if (this.Product.ProductType == ProductTypes.Bundle)
                            {
                                TrainingBundleMetaData data;
                                if (this.Product.ProductType == ProductTypes.Bundle
                                    && this.Product.TryGetMetaData(out data))
                                {
                                    difficulty = data.Difficulty;
                                }
                            }

                            this.analyticsService.TrackEvent("Button clicked: Train with me", "Train with me", "Triggered on: Upgrade view");

                            // Open views are closed first. The anonymous object's difficulty
                            // property is then passed as the navigation parameter to the trainings
                            // list.
                            CloseAll();
                            this.ShowViewModel(typeof(TrainingsListViewModel), new { difficulty });
                        }
                    }
                });
        }

        #region Init

        public void Init(string productId)
        {
            // A null or empty id leaves Product unchanged and raises no notifications.
            if (!productId.IsNullOrEmpty())
            {
                // Ids are compared with string Equals, which is exact and case-sensitive.
                this.Product = this.productStore.Get().FirstOrDefault(p => p.Id.Equals(productId));
                if (this.Product == null)
                {
                    // The store's product count is logged to help tell an empty store from a wrong
                    // id.
                    Log.Debug("UpgradeViewModel - product not found for: " + productId + ", products count: " + this.productStore.Get().Count());
                }

                // Visibility is re-notified even when no product was found, so bindings read the
                // null-product state.
                RaisePropertyChanged(() => UpgradeVisible);
                RaisePropertyChanged(() => GoTrainingsVisible);
            }
        }

        #endregion

        #region Upgrading functionality
        public Literal UpgradeTitle
        {
            get
            {
                // There are three cases: owned gives "PurchaseOwned"; no product info or an empty
                // price gives "BuyNow"; otherwise "_Identity" carries the price text, e.g. "40
                // Gems".
                if (this.AlreadyUpgraded)
                {
                    // Get the literal for owned product
                    return new Literal("PurchaseOwned");
                }
                else
                {
                    if (this.productInfo == null || string.IsNullOrEmpty(this.productInfo.Price))
                    {
                        // Default literal without a display price
                        return new Literal("BuyNow");
                    }
                    else
                    {
                        // Literal with display price
                        return new Literal("_Identity", this.productInfo.Price);
                    }
                }
            }
        }

        protected virtual bool CanUpgrade()
        {
            // This is the base rule of not yet owned and product info loaded; subclasses add
            // further conditions on top.
            return !this.AlreadyUpgraded && this.productInfo != null;
        }

        /// <summary>
        /// The base does nothing, so a subclass must override this to make the command act.
        /// </summary>
        protected virtual async void DoUpgrade()
        {
        }

        protected virtual void UpdateProductPurchaseInformation()
        {
            // Update those properties through the main thread
            this.InvokeOnMainThread(() => 
                {
                    // All dependent notifications go out in one main-thread callback, so bound
                    // views see a consistent state after a purchase.
                    RaisePropertyChanged(() => UpgradeTitle);
                    this.upgrade.RaiseCanExecuteChanged();
                    RaisePropertyChanged(() => AlreadyUpgraded);
                    RaisePropertyChanged(() => GoTrainingsVisible);
                    RaisePropertyChanged(() => UpgradeVisible);
                });
        }
        #endregion
    }
}
