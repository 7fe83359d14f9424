/*
 * Defines two async product operations. One reconciles a sequence of legacy ProductPurchase
 * records into an UpdateProductsResult. The other buys one LocalizedProduct and yields a
 * PurchaseTransactionResult.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using IXTADOR.IxneLio.Shared.ViewModels;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IExternalProductService
    {
        Task<UpdateProductsResult> SyncAsync(IEnumerable<ProductPurchase> legacyPurchases);

        Task<PurchaseTransactionResult> PurchaseProduct(LocalizedProduct product);
    }
}
