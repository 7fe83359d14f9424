/*
 * Wraps the store's billing handler behind one lazily made connection, opened with the current top
 * activity the first time any member reads Connection. Queries and consumption call the handler
 * directly. A purchase is a pending task that the connection's handlers complete once
 * PurchaseCompleted passes the activity result on. UnbindServices drops the connection, so the
 * next call opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xamarin.InAppBilling;

namespace IXTADOR.IxneLio.Android.Services
{
    /// <summary>
    /// The store's billing service over one connection, made on first use with the top activity.
    /// A purchase completes when the store answers it; a store error ends it with its billing
    /// exception.
    /// </summary>
    public class GooglePlayBillingService : IInAppBillingService, IGooglePlayBillingService
    {
        private readonly IMvxAndroidCurrentTopActivity topActivity;
        private InAppBillingServiceConnection connection;
        /// <summary>
        /// The purchase in progress. TrySet calls mean a second answer from the store leaves the
        /// finished task as it is.
        /// </summary>
        private TaskCompletionSource<ProductPurchase> pendingPurchase;

        public GooglePlayBillingService(IMvxAndroidCurrentTopActivity topActivity)
        {
            this.topActivity = topActivity;
        }

        private InAppBillingServiceConnection Connection
        {
            get
            {
                // Built once and reused until UnbindServices clears the field. The handlers are
                // attached before Connect.
                if (connection == null)
                {
                    connection = new InAppBillingServiceConnection(topActivity.Activity, null);
                    // Both handlers read the field when they fire, so they complete whatever
                    // purchase BuyProduct started last. With none started, nothing happens.
                    connection.BillingHandler.OnProductPurchased += p => pendingPurchase?.TrySetResult(ToProductPurchase(p));
                    connection.BillingHandler.OnProductPurchasedError += (code, message) => pendingPurchase?.TrySetException(ExceptionConverter.ConvertCodeToExeption(code, message));
                    connection.Connect();
                }
                return connection;
            }
        }

        public async Task<IEnumerable<ProductInfo>> GetProductInfo(IEnumerable<string> productToFilter)
        {
            var products = await Connection.BillingHandler.QueryInventoryAsync(productToFilter.ToList(), ItemType.Product);
            return products.Select(p => new ProductInfo(p.ProductId, p.Title, p.Price));
        }

        public Task<IEnumerable<ProductPurchase>> GetPurchases()
        {
            return Task.FromResult(Connection.BillingHandler.GetPurchases(ItemType.Product).Select(ToProductPurchase));
        }

        public Task<ProductPurchase> BuyProduct(ProductInfo productInfo)
        {
            // Assigned before the store call so the handlers can find this purchase when the
            // answer comes back.
            pendingPurchase = new TaskCompletionSource<ProductPurchase>();
            Connection.BillingHandler.BuyProduct(productInfo.StoreProductId, ItemType.Product, string.Empty);
            return pendingPurchase.Task;
        }

        public async Task<bool> ConsumeAll()
        {
            // All stops at the first purchase that fails to consume, which leaves the rest
            // unconsumed and returns false. With no purchases it returns true.
            return Connection.BillingHandler.GetPurchases(ItemType.Product).All(p => Connection.BillingHandler.ConsumePurchase(p));
        }

        public async Task<ProductPurchase> BuyAndConsume(ProductInfo productInfo)
        {
            var purchase = await BuyProduct(productInfo);
            // Consume looks the product up again among the owned purchases rather than using the
            // returned one.
            if (!await Consume(purchase.StoreProductId))
                throw new UnableToConsumeProductException(purchase.StoreProductId);
            return purchase;
        }

        public Task<bool> ServiceAvailable()
        {
            return Task.FromResult(Connection.Connected);
        }

        public async Task<bool> Consume(string storeProductId)
        {
            var purchase = Connection.BillingHandler.GetPurchases(ItemType.Product).FirstOrDefault(p => p.ProductId == storeProductId);
            // Gives false when the product is not among the owned purchases.
            return purchase != null && Connection.BillingHandler.ConsumePurchase(purchase);
        }

        public void PurchaseCompleted(int requestCode, Result resultCode, Intent data)
        {
            // Forwarding the activity result lets the handler raise its purchase events. Before
            // the first connection exists, nothing happens.
            connection?.BillingHandler.HandleActivityResult(requestCode, resultCode, data);
        }

        public void UnbindServices()
        {
            connection?.Disconnect();
            // Clearing the field makes the next use of Connection build and connect a fresh one
            // with whichever activity is on top then.
            connection = null;
        }

        private static ProductPurchase ToProductPurchase(Purchase purchase)
        {
            // PurchaseTime counts milliseconds since the Unix epoch. For example, 1000 becomes one
            // second after midnight UTC at the epoch.
            return new ProductPurchase(purchase.ProductId, DateTimeOffset.FromUnixTimeMilliseconds(purchase.PurchaseTime).UtcDateTime, purchase.PurchaseToken);
        }
    }
}
