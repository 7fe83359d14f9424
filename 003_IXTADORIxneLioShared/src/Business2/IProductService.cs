/*
 * Fetches product settings and records store, internal and consumable purchases; every call is
 * async, and the country code defaults to the literal "DEFAULT" when omitted.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IProductService
    {
        Task<UpdateProductsResult> GetApplicationSettings(string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "");
        /// <summary>
        /// UpdateProducts takes the user's legacy products and a platform id; getLevels defaults to
        /// false, platformUserId to an empty string, and internal products to null.
        /// </summary>
        Task<UpdateProductsResult> UpdateProducts(string userId, List<LegacyProduct> legacyProducts, int platformId, string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "", List<Inventory> internalProducts = null);
        Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction(string userId);
        /// <summary>
        /// The plural and single forms take either a sequence of consume items or one item; the
        /// platform is an int here too.
        /// </summary>
        Task<RegisteredTransactionResult> UseConsumableProducts(string userId, int platform, IEnumerable<ConsumeTransactonItem> transactions, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> UseConsumableProduct(string userId, int platform, ConsumeTransactonItem transaction, string countryCode = "DEFAULT");

        /// <summary>
        /// An internal purchase names the product by its id and passes the price as an int.
        /// </summary>
        Task<RegisteredTransactionResult> PurchaseInternalProduct(string userId, string productId, int platformId, string platformUserId, int price, string countryCode = "DEFAULT");

        Task<RegisteredTransactionResult> PurchaseStoreProducts(string userId, int platformId, IEnumerable<StoreTransactionItem> transactions, string countryCode = "DEFAULT");
        Task<RegisteredTransactionResult> PurchaseStoreProduct(string userId, int platformId, StoreTransactionItem transactions, string countryCode = "DEFAULT");
        Task<UpdateProductsResult> GetDefaultProductSettings();
    }
}
