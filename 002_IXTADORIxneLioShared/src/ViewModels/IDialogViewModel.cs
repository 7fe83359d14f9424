/*
 * Called when a dialog's view model is closed.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IDialogViewModel
    {
        void OnClosed();
    }
}
