/*
 * A product details screen that takes all of its store, purchasing and inventory behaviour from
 * StoreUpgradeViewModelBase. It passes ProductCategory.All as the category. Its attributes mark
 * the screen as needing an internet connection and name it for analytics.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[InternetConnectionRequired("NetForPurchases")]
	[GoogleAnalytics("Product details")]
	public class ProductUpgradeViewModel : StoreUpgradeViewModelBase
	{
		private readonly IConversionTrackingService conversionTrackingService;

		/// <summary>
		/// The constructor takes every dependency by injection and hands each one, in order, to the
		/// base constructor.
		/// </summary>
		public ProductUpgradeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IUserInventory userInventory,
			IPurchasingService purchasingService, IExternalProductService productService, IProductStore productStore,
			IAnalyticsService analyticsService, IConversionTrackingService conversionTrackingService)
			: base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, ProductCategory.All, conversionTrackingService)
		{
			this.conversionTrackingService = conversionTrackingService;
		}
	}
}
