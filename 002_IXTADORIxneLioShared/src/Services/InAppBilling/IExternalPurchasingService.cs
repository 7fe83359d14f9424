/*
 * Defines the purchasing backend as async calls that create a transaction for a user id, register
 * a purchase, consume an amount of a product and sync products. It also exposes the last stored
 * localized products and an event for added purchases.
 */
using IXTADOR.IxneLio.Shared.Business;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using System;

    using IXTADOR.IxneLio.Shared.ViewModels;

    public interface IExternalPurchasingService
    {
        Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction(string userId);

        Task<RegisteredTransactionResult> PurchaseProduct(Product product, StoreTransactionItem transtaction);

        Task<RegisteredTransactionResult> ConsumeProduct(int amount, string productId);

        /// <summary>
        /// Takes both the legacy store purchases and the inventory entries to send, and returns the
        /// same result type as GetApplicationSettings.
        /// </summary>
        Task<UpdateProductsResult> UpdateProducts(IEnumerable<ProductPurchase> legacyPurchases, IEnumerable<Business.Inventory> inventoryToSync);

        Task<UpdateProductsResult> GetApplicationSettings();

        /// <summary>
        /// Runs synchronously, unlike the transaction and update calls above it.
        /// </summary>
        ProductInfo GetProductInfo(string productId);

        /// <summary>
        /// The products as last stored.
        /// </summary>
        IEnumerable<LocalizedProduct> LocalizedProducts { get; }

        event EventHandler PurchaseAdded;
    }
}
