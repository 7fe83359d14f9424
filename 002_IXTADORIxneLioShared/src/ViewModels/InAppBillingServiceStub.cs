/*
 * Serves billing calls from memory instead of a store. Product info is built directly from the
 * requested ids. Purchases live in one list that starts with a single entry, and BuyProduct
 * appends to it, so later GetPurchases calls include new buys. The remaining operations throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class InAppBillingServiceStub : IInAppBillingService
    {
        /// <summary>
        /// Seeded so GetPurchases returns one purchase before anything is bought.
        /// </summary>
        readonly List<ProductPurchase> purchases = new List<ProductPurchase> {
        new ProductPurchase("AdsFreeUpgrade",System.DateTime.UtcNow,"1234")    
        };

        public async Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productToFilter)
        {
            // Each requested id is also used as the product name.
            return productToFilter.Select(p => new ProductInfo(p, p.ToString(), "100"));
        }

        public async Task<IEnumerable<ProductPurchase>> GetPurchases()
        {
            return purchases;
        }

        public async Task<ProductPurchase> BuyProduct(ProductInfo productInfo)
        {
            var result = new ProductPurchase(productInfo.StoreProductId, DateTime.UtcNow, "1234");

            purchases.Add(result);

            return result;
        }

        public async Task<bool> ConsumeAll()
        {
            throw new NotSupportedException();
        }

        public Task<ProductPurchase> BuyAndConsume(ProductInfo productInfo)
        {
            throw new NotSupportedException();
        }

        public Task<bool> ServiceAvailable()
        {
            throw new NotSupportedException();
        }

        public Task<bool> Consume(string storeProductId)
        {
            throw new NotSupportedException();
        }
    }
}
