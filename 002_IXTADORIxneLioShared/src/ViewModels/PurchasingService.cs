/*
 * Puts an in-app billing service behind IPurchasingService and passes product lookups, purchases
 * and consumption straight through to it. ProductInfo and ProductPurchase are immutable records of
 * a store product and of a completed purchase. A ProductInfo returned by a lookup is what Purchase
 * and PurchaseAndConsume take as input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Its fields are readonly and set only in the constructor, so a purchase record never changes
    /// after it is created.
    /// </summary>
    public class ProductPurchase
    {
        public readonly string StoreProductId;
        public readonly System.DateTime PurchaseDate;
        public readonly string TransactionId;

        public ProductPurchase(string storeProductId, System.DateTime purchaseDate, string transactionId)
        {
            StoreProductId = storeProductId;
            PurchaseDate = purchaseDate;
            TransactionId = transactionId;
        }
    }

    public class ProductInfo
    {
        public readonly string StoreProductId;
        public readonly string Name;
        /// <summary>
        /// The price is stored as text, so any formatting, such as a currency sign, stays exactly
        /// as the caller passed it.
        /// </summary>
        public readonly string Price;

        public ProductInfo(string storeProductId, string name, string price)
        {
            StoreProductId = storeProductId;
            Name = name;
            Price = price;
        }
    }

    public class PurchasingService : IPurchasingService
    {
        private readonly IInAppBillingService _inAppBillingService;

        public PurchasingService(IInAppBillingService inAppBillingService) {
            _inAppBillingService = inAppBillingService;
        }

        public async Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productsTofilter) {
            return await _inAppBillingService.GetProductInfo(productsTofilter);
        }

        public async Task<ProductPurchase> Purchase(ProductInfo productInfo) {
            return await _inAppBillingService.BuyProduct(productInfo);
        }

        /// <summary>
        /// The id is wrapped in a one-element array so the batch lookup can be reused.
        /// FirstOrDefault gives null when the store returns no match, so check for null before
        /// passing the result to Purchase.
        /// </summary>
        public async Task<ProductInfo> GetProductInfo(string storeProductId)
        {
            var productInfos = await GetProductInfo(new[] {storeProductId});
            return productInfos.FirstOrDefault();
        }

        /// <summary>
        /// Unlike Purchase, this calls BuyAndConsume, so buying and consuming take a single call to
        /// the billing service.
        /// </summary>
        public async Task<ProductPurchase> PurchaseAndConsume(ProductInfo productInfo)
        {
            var purchase = await _inAppBillingService.BuyAndConsume(productInfo);
            return purchase;
        }

        /// <summary>
        /// This method is not async. The billing service's task is returned as it is, so a failure
        /// surfaces only when the caller awaits it.
        /// </summary>
        public Task<bool> Consume(string storeProductId)
        {
            return _inAppBillingService.Consume(storeProductId);
        }
    }
}
