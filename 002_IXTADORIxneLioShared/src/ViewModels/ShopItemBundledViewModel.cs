/*
 * A shop item for bundled products that passes every collaborator straight to ShopItemViewModel
 * and changes one behaviour: buying runs the same command as opening the item's details.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ShopItemBundledViewModel : ShopItemViewModel
    {
        public ShopItemBundledViewModel(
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
            IConversionTrackingService conversionTrackingService) 
            : base(dialogService, authenticationContext, product, userInventory, analyticsService, productsInfo, productStore, userWalletStore, shopViewModel, productService, conversionTrackingService)
        {
            // This runs after the base constructor, so GoDetailsCommand is read then, and that
            // same command object becomes the buy command.
            _buyCommand = GoDetailsCommand;
        }
    }
}
