/*
 * A shop item for a product bought outside the app: the buy and details commands both open the URL
 * from the product's PhysicalProductMetadata in the device browser. The UpdateProductInformation
 * override does nothing.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class PhysicalProductShopItemViewModel : ShopItemViewModel
    {
	    private readonly IDeviceActionsService deviceActionsService;

	    public PhysicalProductShopItemViewModel(
			IDialogCallbackService dialogService, 
			IAuthenticationContext authenticationContext,
			LocalizedProduct product, 
			IUserInventory userInventory, 
			IAnalyticsService analyticsService, 
			IEnumerable<ProductInfo> productsInfo,
			IProductStore productStore, 
			IUserWalletStore userWalletStore, 
			IShopViewModel shopViewModel,
			IExternalProductService productService,
			IConversionTrackingService conversionTrackingService,
			IDeviceActionsService deviceActionsService) 
			: base(dialogService, authenticationContext, product, userInventory, analyticsService, productsInfo, productStore, userWalletStore, shopViewModel, productService, conversionTrackingService)
        {
	        this.deviceActionsService = deviceActionsService;
	        // Both fields point to one Command instance, so tapping buy and opening details run
	        // the same action.
	        _buyCommand = _goDetailsCommand = new Command(() =>
	        {
		        PhysicalProductMetadata metaData;
		        // If the product has no PhysicalProductMetadata, the command does nothing and no
		        // browser opens.
		        if (Product.TryGetMetaData(out metaData))
			        deviceActionsService.OpenBrowser(metaData.Url);
	        });
        }

	    /// <summary>
	    /// This override does not call the base, so no product information is updated for this
	    /// item.
	    /// </summary>
	    protected override void UpdateProductInformation()
	    {
	    }
    }
}
