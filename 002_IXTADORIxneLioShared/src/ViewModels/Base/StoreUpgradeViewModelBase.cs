/*
 * Runs an in-app store purchase for one product on top of UpgradeViewModelBase. Start does the
 * base start-up and then fetches the store's product info, using the product's store id for the
 * current platform. DoUpgrade does nothing until that info has loaded, so Start must run first.
 * When a purchase succeeds, the code refreshes the purchase state, records analytics and a
 * conversion at the loaded price, and sets the result to true. A failed or missing result records
 * a cancellation and sets the result to false.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
	public class StoreUpgradeViewModelBase : UpgradeViewModelBase
	{
		readonly IConversionTrackingService conversionTrackingService;

		public StoreUpgradeViewModelBase(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IUserInventory userInventory, IPurchasingService purchasingService, IExternalProductService productService, IProductStore productStore, IAnalyticsService analyticsService, ProductCategory supportedProductCategory, IConversionTrackingService conversionTrackingService) : base(dialogService, authenticationContext, userInventory, purchasingService, productService, productStore, analyticsService, supportedProductCategory)
		{
			this.conversionTrackingService = conversionTrackingService;
		}

		public async override void Start()
		{
			base.Start();

			await UpdateProductInfo();
		}

		async private Task UpdateProductInfo()
		{
			// Rejects a missing product, or one outside the category this view model was built
			// for, before any store call is made.
			if (Product == null || Product.ProductCategory != supportedProductCategory)
				throw new NotSupportedException("Product category is not supported");

			productInfo = await InvokeService<ProductInfo>(() => purchasingService.GetProductInfo(Product.GetStoreId(App.SystemSettings.PlatformType, false)), false);

			if (productInfo != null)
				UpdateProductPurchaseInformation();
		}

		protected async override void DoUpgrade()
		{
			// Skips the purchase when the item is already owned or when no product info is loaded,
			// for example because the store returned nothing.
			if (!AlreadyUpgraded && productInfo != null)
			{
				// A purchase the store refuses shows the store's message and counts as not bought.
				var result = await InvokeService<PurchaseTransactionResult>(() => productService.PurchaseProduct(Product), false)
					?? new PurchaseTransactionResult(false);

				if (result.Success)
				{
					UpdateProductPurchaseInformation();
					analyticsService.TrackEvent("Button clicked: Buy product", Product.GetStoreId(App.SystemSettings.PlatformType, false), "Triggered on: Product details");

					// The price comes from the product info fetched in UpdateProductInfo, not from
					// the purchase result.
					conversionTrackingService.InAppPurchase(productInfo.Price);
					SetResult(true);

					// The alert appears only on success, and only when the store supplied a
					// message.
					if (!string.IsNullOrEmpty(result.ResultMessage))
						AlertViewModel.Show(Resources.GetString("ShopBundleTitle"), result.ResultMessage, false, "ShopBundleOkButton");
				}
				else
				{
					analyticsService.TrackEvent("Purchase cancelled by user", Product.GetStoreId(App.SystemSettings.PlatformType, false), "Triggered on: Product details");
					SetResult(false);
				}
			}
		}
	}
}
