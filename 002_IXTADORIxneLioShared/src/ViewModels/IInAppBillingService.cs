/*
 * Wraps the platform billing store. It queries product info and purchases, buys and consumes
 * products and checks service availability, all async.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IInAppBillingService
    {
        Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productToFilter);

        Task<IEnumerable<ProductPurchase>> GetPurchases();

        Task<ProductPurchase> BuyProduct(ProductInfo productInfo);

        Task<bool> ConsumeAll();

        /// <summary>
        /// Performs a purchase followed by consumption as one call, in contrast to separate
        /// BuyProduct and Consume calls.
        /// </summary>
        Task<ProductPurchase> BuyAndConsume(ProductInfo productInfo);

        Task<bool> ServiceAvailable();

        /// <summary>
        /// Consumes a product by its store id and reports success as a bool.
        /// </summary>
        Task<bool> Consume(string storeProductId);
    }
}
