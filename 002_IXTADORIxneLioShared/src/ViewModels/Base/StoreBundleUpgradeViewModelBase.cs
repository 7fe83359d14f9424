/*
 * Shows an upgrade offer for a bundle product and one child shop item for each product the bundle
 * contains. The base class is given the Bundle category. Start waits briefly, looks up store
 * product info, builds the child items and then starts each one. Later purchase updates refresh
 * each child's inventory status and re-announce ChildItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
	/// <summary>
	/// The store upgrade view model base.
	/// </summary>
	public class StoreBundleUpgradeViewModelBase : StoreUpgradeViewModelBase, IShopViewModel
	{
		#region Fields

		private readonly IUserWalletStore userWalletStore;
		private readonly IConversionTrackingService conversionTrackingService;
		/// <summary>
		/// Stays null until Start has built the children, so readers of ChildItems must allow for
		/// null.
		/// </summary>
		private IList<ShopItemViewModel> childItems;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the list of child items.
		/// </summary>
		/// <value>
		/// The list of child items.
		/// </value>
		public IList<ShopItemViewModel> ChildItems { get { return this.childItems; } }

		#endregion

		#region ctrs

		public StoreBundleUpgradeViewModelBase(
			IDialogCallbackService dialogService,
			IAuthenticationContext authenticationContext,
			IUserInventory userInventory,
			IPurchasingService purchasingService,
			IExternalProductService productService,
			IProductStore productStore,
			IAnalyticsService analyticsService,
			IUserWalletStore userWalletStore,
			IConversionTrackingService conversionTrackingService)
			: base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, ProductCategory.Bundle, conversionTrackingService)
		{
			this.userWalletStore = userWalletStore;
			this.conversionTrackingService = conversionTrackingService;
		}

		#endregion

		#region Methods

		/// <inheritdoc />
		public override async void Start()
		{
			base.Start();

			// Ensure that we show the loading indicator for at least 1.4 seconds
			await Task.Delay(1400);

			// grab a reference to the current products
			var products = this.productStore.Get();

			// Starts as an empty list, so the children get an empty collection rather than null if
			// the lookup below never assigns it.
			IEnumerable<ProductInfo> productInfos = new List<ProductInfo>();
			await this.InvokeService(async () =>
			{
				// Only products with a non-empty Android product id are queried, each mapped to
				// its store id for the current platform.
				var productIds = products.Where(p => !p.AndroidProductId.IsNullOrEmpty()).Select(p => p.GetStoreId(App.SystemSettings.PlatformType, false));
				productInfos = await this.purchasingService.GetProductInfo(productIds);
			}, false);

			var bundledProductIds = this.Product.GetBundledProductIds();
			var childItems = new List<ShopItemViewModel>();
			foreach (var id in bundledProductIds)
			{
				// A bundled id with no matching product in the store is skipped, so there can be
				// fewer children than bundled ids.
				var product = products.FirstOrDefault(p => p.Id == id);
				if (product != null)
					childItems.Add(new ShopItemBundledViewModel(this.dialogService, this.AuthenticationContext, product, this.userInventory, this.analyticsService, productInfos, this.productStore, this.userWalletStore, this, this.productService, this.conversionTrackingService));
			}
			// The list is assigned and announced before any child is started, so bindings see
			// every child first.
			this.childItems = childItems;
			this.RaisePropertyChanged(() => this.ChildItems);

			foreach (var childItem in this.childItems)
			{
				childItem.Start();
			}
		}

		public void RefreshAllItems()
		{
		}

		protected override void UpdateProductPurchaseInformation()
		{
			base.UpdateProductPurchaseInformation();

			// Purchase updates can arrive before Start has filled the list.
			if (this.ChildItems != null)
			{
				foreach (var childItem in this.ChildItems)
				{
					childItem.RefreshInventoryStatus();
				}
			}

			this.RaisePropertyChanged(() => this.ChildItems);
		}

		#endregion
	}
}
