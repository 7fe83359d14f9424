/*
 * Defines a product catalogue of LocalizedProduct items. It offers whole or filtered reads, bulk
 * update, an initial Bootstrap from a list, and derived views for training videos, currency
 * product ids and shop products.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IProductStore
    {
        IEnumerable<LocalizedProduct> Get();

        /// <summary>
        /// The optional string callback defaults to null, so callers that omit it get no notice
        /// tied to individual ids.
        /// </summary>
        IEnumerable<LocalizedProduct> Get(IEnumerable<string> productIds, Action<string> productNotFound = null);

        void Update(IEnumerable<LocalizedProduct> products, bool overrideExistingProducts);

        IEnumerable<LocalizedProduct> GetTrainingVideos();

        /// <summary>
        /// Returns the same dictionary shape that IUserWalletStore.UpdateCurrencyProductId accepts,
        /// keyed by ProductTypes.
        /// </summary>
        Dictionary<ProductTypes, string> GetCurrencyProductsIds();

        IEnumerable<LocalizedProduct> GetShopProducts();

        /// <summary>
        /// Async counterpart of GetShopProducts.
        /// </summary>
        Task<IEnumerable<LocalizedProduct>> GetShopProductsAsync();

        void Bootstrap(List<LocalizedProduct> products);
    }
}
