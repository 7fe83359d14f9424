/*
 * Wraps another billing service and makes purchases free while the current promotional event says
 * so. In that case, GetProductInfo blanks the third ProductInfo value. BuyProduct also returns a
 * locally made purchase whose transaction id starts with the free prefix, and the inner service is
 * not called. Every other call goes straight to the inner service. IsFreePurchase recognises such
 * purchases by that prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Services.HighScores;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class PromotionalEventAwareInAppBillingService : IInAppBillingService
    {
        /// <summary>
        /// BuyProduct and IsFreePurchase both depend on this prefix, so changing it stops older
        /// free ids from being recognised.
        /// </summary>
        public const string FreePurchaseTransactionIdPrefix = "Free";

        private readonly IInAppBillingService innerService;
        private readonly IPromotionalEventProvider eventProvider;

        public PromotionalEventAwareInAppBillingService(IInAppBillingService innerService, IPromotionalEventProvider eventProvider)
        {
            this.innerService = innerService;
            this.eventProvider = eventProvider;
        }

        public async Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productToFilter)
        {
            var products = await innerService.GetProductInfo(productToFilter);

            // Event settings are read on every call, after the inner lookup, so an event change
            // takes effect on the next call.
            var settings = await eventProvider.GetCurrentEventSettings();
            if (settings.IsPurchaseFree)
            {
                // Only the third constructor value is replaced, with an empty string; the id and
                // name pass through unchanged.
                return products.Select(p => new ProductInfo(p.StoreProductId, p.Name, ""));
            }

            return products;
        }

        public Task<IEnumerable<ProductPurchase>> GetPurchases()
        {
            return innerService.GetPurchases();
        }

        public async Task<ProductPurchase> BuyProduct(ProductInfo productInfo)
        {
            var settings = await eventProvider.GetCurrentEventSettings();
            if (settings.IsPurchaseFree)
            {
                // The id is "Free:" followed by a new Guid. The inner service never sees this
                // purchase, so GetPurchases will not return it.
                return new ProductPurchase(productInfo.StoreProductId, DateTime.UtcNow, string.Format("{0}:{1}", FreePurchaseTransactionIdPrefix, Guid.NewGuid()));
            }

            return await innerService.BuyProduct(productInfo);
        }

        public Task<bool> ConsumeAll()
        {
            return innerService.ConsumeAll();
        }

        public Task<ProductPurchase> BuyAndConsume(ProductInfo productInfo)
        {
            return innerService.BuyAndConsume(productInfo);
        }

        public Task<bool> ServiceAvailable()
        {
            return innerService.ServiceAvailable();
        }

        public Task<bool> Consume(string storeProductId)
        {
            return innerService.Consume(storeProductId);
        }

        public static bool IsFreePurchase(ProductPurchase purchase)
        {
            // The comparison is case-sensitive, so "free:..." does not match; a purchase with a
            // null TransactionId throws here.
            return purchase.TransactionId.StartsWith(FreePurchaseTransactionIdPrefix);
        }
    }
}
