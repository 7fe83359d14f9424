/*
 * One shop entry built on a LocalizedProduct, with Start and a refresh of its inventory status.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using IXTADOR.IxneLio.Shared.Business;

    public interface IShopItemViewModel
    {
        LocalizedProduct Product { get; }

        void Start();

        void RefreshInventoryStatus();
    }
}
