/*
 * View model for the upgrade screen for an internal product. All of its behaviour comes from
 * InternalUpgradeViewModelBase, which receives every injected service unchanged. It differs from
 * that base only in its attributes: the Google Analytics screen name and the
 * InternetConnectionRequired check with the "NetForPurchases" argument.
 */
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Upgrade - Internal product")]
    [InternetConnectionRequired("NetForPurchases")]
    public class InternalProductUpgradeViewModel : InternalUpgradeViewModelBase
    {
        /// <summary>
        /// The constructor only forwards its services in the order the base constructor expects, so
        /// new dependencies must be threaded through here.
        /// </summary>
        public InternalProductUpgradeViewModel(
            IDialogCallbackService dialogService,
            IUserInventory userInventory,
            IPurchasingService purchasingService,
            IExternalProductService productService,
            IProductStore productStore,
            IAnalyticsService analyticsService,
            IAuthenticationContext authenticationContext,
            IUserWalletStore userWalletStore)
            : base(dialogService, userInventory, purchasingService, productService, productStore, analyticsService,
                authenticationContext, userWalletStore)
        {
        }
    }
}
