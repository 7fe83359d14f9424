/*
 * Supplies a concrete product bundle upgrade screen. All its behaviour comes from
 * StoreBundleUpgradeViewModelBase.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class StoreProductBundleUpgradeViewModel : StoreBundleUpgradeViewModelBase
    {
		/// <summary>
		/// Adds no members of its own. It forwards its nine dependencies, unchanged and in the same
		/// order, to StoreBundleUpgradeViewModelBase.
		/// </summary>
		public StoreProductBundleUpgradeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IUserInventory userInventory, IPurchasingService purchasingService, IExternalProductService productService, IProductStore productStore, IAnalyticsService analyticsService, IUserWalletStore userWalletStore, IConversionTrackingService conversionTrackingService) : base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, userWalletStore, conversionTrackingService)
		{
		}
	}
}
