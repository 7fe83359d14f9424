/*
 * Asks the shop to refresh every item it shows.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IShopViewModel
    {
        void RefreshAllItems();
    }
}
