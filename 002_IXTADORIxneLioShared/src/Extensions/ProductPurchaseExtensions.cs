/*
 * Builds a store transaction item from a purchase and its product. The item keeps only the store
 * id for the given platform.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class ProductPurchaseExtensions
    {
        public static StoreTransactionItem ConvertToStoreTransactionItem(this ProductPurchase purchase, LocalizedProduct product, Platforms platform)
        {
            // The other platform's id is null, and the remaining two arguments are the same fixed
            // values for every item.
            var item = new StoreTransactionItem(product.Id,
              purchase.TransactionId,
              platform == Platforms.Android ? product.AndroidProductId : null,
              platform == Platforms.Ios ? product.IosProductId : null,
              "DEFAULT",
              0);

            return item;
        }
    }
}
