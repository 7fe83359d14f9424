/*
 * Builds a three-tab shop dialog from the shop products. Start loads the products and asks the
 * purchasing service for store details of those with an Android product id. It then sorts the
 * products by type and category into three tab view models, and each item in them gets the same
 * product info list. The tabs start only after base.Start, and then SubViewModels is announced so
 * the view reads the new tabs. RefreshAllItems forwards to every tab, and Dispose releases the
 * tabs if they were built.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore.Core;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[InternetConnectionRequired("NetForPurchases")]
	[GoogleAnalytics("Shop")]
	public class ShopDialogViewModel : BaseDialogViewModel<bool>, IShopViewModel
	{
		IList<ShopFragmentViewModel> _subViewModels;

		private readonly IUserWalletStore _userWalletStore;
		private readonly IPurchasingService _purchasingService;
		private readonly IProductStore _productStore;
		private readonly IUserInventory _userInventory;
		private readonly IAnalyticsService _analyticsService;

		private readonly IExternalProductService productService;
        private readonly IConversionTrackingService conversionTrackingService;
        private readonly IDeviceActionsService deviceActionsService;
		readonly IDialogCallbackService _dialogService;

		IEnumerable<ProductInfo> _productInfoList;
		IList<LocalizedProduct> _localizedProducts;

		/// <summary>
		/// Returns a copy, so callers cannot alter the tab list; this is empty until Start has built
		/// the tabs.
		/// </summary>
		public IList<ShopFragmentViewModel> SubViewModels {
			get {
				return _subViewModels == null ? new List<ShopFragmentViewModel> () : _subViewModels.ToList ();
			}
		}

		public BrainPointBannerViewModel Banner { get; protected set; }

		public ShopDialogViewModel(IDialogCallbackService dialogService,
			IAuthenticationContext authenticationContext,
			IProductStore productStore,
			IUserInventory userInventory,
			IPurchasingService purchasingService,
			IUserWalletStore userWalletStore,
			IAnalyticsService analyticsService,
			IExternalProductService productService,
            IConversionTrackingService conversionTrackingService,
            IDeviceActionsService deviceActionsService)
			: base(dialogService, authenticationContext)
		{
			_purchasingService = purchasingService;
			_userWalletStore = userWalletStore;
			_productStore = productStore;
			_userInventory = userInventory;
			_analyticsService = analyticsService;
			this.productService = productService;
            this.conversionTrackingService = conversionTrackingService;
            this.deviceActionsService = deviceActionsService;
			_dialogService = dialogService;

			// Starts as an empty sequence; Start replaces it with the purchasing service's answer.
			_productInfoList = Enumerable.Empty<ProductInfo> ();
			invokeCallback = true;
			// The banner is made once and shared by the BrainPower and StoreUpgrades tabs, while
			// the StoreVideos tab gets null.
			Banner = new BrainPointBannerViewModel (_userWalletStore);
		}
			
		public override async void Start()
		{
			_localizedProducts = (await _productStore.GetShopProductsAsync ()).ToList ();
			// Products with a null or empty AndroidProductId are dropped before each one's store
			// id for the current platform is taken. The query is deferred, so it runs only when it
			// is enumerated.
			var ids = _localizedProducts.Where (p => !p.AndroidProductId.IsNullOrEmpty ()).Select (p => p.GetStoreId (App.SystemSettings.PlatformType));
			_productInfoList = await InvokeService (() => _purchasingService.GetProductInfo (ids));
			// Realmoney and Video products both feed the StoreVideos tab.
			var productsForBrainpower = _localizedProducts
				.Where (product => product.ProductType == ProductTypes.Realmoney || product.ProductType == ProductTypes.Video)
				.Select (product => new ShopItemViewModel (_dialogService, AuthenticationContext, product, _userInventory, _analyticsService, _productInfoList, _productStore, _userWalletStore, this, productService, conversionTrackingService))
				.ToList<IShopItemViewModel> ();

			// Takes every product that is not Realmoney, BrainPoint or Video and not in the
			// Trainings category. For example, a Trainings-category product of any other type
			// lands in no tab at all, while a BrainPoint product always goes to the BrainPower
			// list below.
			var productsForStoreUpgrades = _localizedProducts
				.Where (product => product.ProductType != ProductTypes.Realmoney 
					&& product.ProductType != ProductTypes.BrainPoint 
					&& product.ProductType != ProductTypes.Video
					&& product.ProductCategory != ProductCategory.Trainings )
				.Select (product => new ShopItemViewModel (_dialogService, AuthenticationContext, product, _userInventory, _analyticsService, _productInfoList, _productStore, _userWalletStore, this, productService, conversionTrackingService))
				.ToList<IShopItemViewModel> ();

			var productsForPurchasedWwithBp = _localizedProducts
				.Where (product => product.ProductType == ProductTypes.BrainPoint)
				.Select (product => new ShopItemViewModel (_dialogService, AuthenticationContext, product, _userInventory, _analyticsService, _productInfoList, _productStore, _userWalletStore, this, productService, conversionTrackingService))
				.ToList<IShopItemViewModel> ();

			// Tabs are ordered BrainPower, StoreUpgrades, StoreVideos; the first tab gets null
			// where the other two get a fixed string.
			_subViewModels = new[] {
				new ShopPromoFragmentViewModel(_dialogService, new Literal("BrainPower"), productsForPurchasedWwithBp, AuthenticationContext, null, Banner),
				new ShopPromoFragmentViewModel(_dialogService, new Literal("StoreUpgrades"), productsForStoreUpgrades, AuthenticationContext, "Starter Pack", Banner),
				new ShopPromoFragmentViewModel(_dialogService, new Literal("StoreVideos"), productsForBrainpower, AuthenticationContext, "Beginner Pack Vol. I", null),
			};
			// The property change is raised last because the getter returns a fresh copy, so the
			// view must read it again to see the tabs.
			base.Start ();
			foreach(var vm in _subViewModels)
			{
				vm.Start ();
			}
			RaisePropertyChanged (() => SubViewModels);
		}

		public override void Dispose ()
		{
			// The tabs exist only after Start has run, so a dialog disposed earlier skips them.
			if (_subViewModels != null) {
				foreach (var sv in _subViewModels) {
					sv.DisposeIfDisposable ();
				}
			}
			base.Dispose ();
		}

		public async void RefreshAllItems ()
		{
			// Forwards to each tab in order, which needs Start to have built the tabs.
			foreach(var shopFragment in _subViewModels)
			{
				shopFragment.RefreshAllItems();
			}
		}
	}
}
