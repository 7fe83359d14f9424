/*
 * Declares the asynchronous product operations: reading application or default product settings,
 * syncing legacy and internal products, creating a purchase transaction, consuming products, and
 * buying internal or store products. Most calls take a user id, and several default countryCode to
 * "DEFAULT". The single-item consume and purchase methods sit beside batch versions that take an
 * IEnumerable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;


namespace IXTADOR.IxneLio.Shared.Business
{
    public interface IProductService
    {
        Task<UpdateProductsResult> GetApplicationSettings(string userId = null, string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "");
        /// <summary>
        /// internalProducts defaults to null and platformUserId to an empty string, so callers
        /// syncing only legacy products can omit both.
        /// </summary>
        Task<UpdateProductsResult> UpdateProducts(string userId, List<LegacyProduct> legacyProducts, int platformId, string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "", List<Inventory> internalProducts = null);
        Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction(string userId);
        Task<RegisteredTransactionResult> UseConsumableProducts(string userId, int platform, IEnumerable<ConsumeTransactonItem> transactions, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> UseConsumableProduct(string userId, int platform, ConsumeTransactonItem transaction, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> PurchaseInternalProduct(string userId, string productId, int platformId, string platformUserId, int price, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> PurchaseStoreProducts(string userId, int platformId, IEnumerable<StoreTransactionItem> transactions, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> PurchaseStoreProduct(string userId, int platformId, StoreTransactionItem transactions, string countryCode = "DEFAULT");
        Task<UpdateProductsResult> GetDefaultProductSettings();
    }
}
