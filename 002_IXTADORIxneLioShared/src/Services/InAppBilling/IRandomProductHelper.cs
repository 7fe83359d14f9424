/*
 * Derives a sequence of products from a single LocalizedProduct. It also returns a message string
 * through an out parameter alongside the sequence.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    using System.Collections.Generic;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IRandomProductHelper
    {
        IEnumerable<LocalizedProduct> GetRandomProducts(LocalizedProduct product, out string resultMessage);
    }
}
