/*
 * Defines purchasing at the view model level. It fetches product info for one store id or for a
 * filtered set, purchases with or without consumption, and consumes by store id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IPurchasingService
    {
        Task<ProductPurchase> Purchase(ProductInfo productInfo);
        
        Task<ProductInfo> GetProductInfo(string storeProductId);

        Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productsTofilter);

        /// <summary>
        /// Mirrors IInAppBillingService.BuyAndConsume, returning the resulting ProductPurchase.
        /// </summary>
        Task<ProductPurchase> PurchaseAndConsume(ProductInfo productInfo);

        Task<bool> Consume(string storeProductId);
    }
}
