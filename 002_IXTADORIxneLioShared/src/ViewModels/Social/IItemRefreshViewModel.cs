/*
 * Asks the item to make sure its UI is in place.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public interface IItemRefreshViewModel
    {
        void EnsureUI();
    }
}
