/*
 * Declares the upgrade store screen for external products, with all behavior inherited from
 * StoreUpgradeViewModelBase. This class only forwards its injected services and fixes the product
 * category to External. The two attributes tag it with the strings "Upgrade" and
 * "NetForPurchases".
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Upgrade")]
    [InternetConnectionRequired("NetForPurchases")]
    public class AdsFreeUpgradeViewModel : StoreUpgradeViewModelBase
    {
        public AdsFreeUpgradeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IUserInventory userInventory, IPurchasingService purchasingService, IExternalProductService productService,
            IProductStore productStore, IAnalyticsService analyticsService,
            IConversionTrackingService conversionTrackingService)
            : base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, ProductCategory.External, conversionTrackingService)
        { }
    }
}
