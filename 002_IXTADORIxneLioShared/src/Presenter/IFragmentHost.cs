/*
 * Host contract: show MvvmCross view-model requests, optionally adding them to the back stack,
 * close view models, hide the keyboard and clear fragment history.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.Presenter
{
    public interface IFragmentHost
    {
        void Show(MvxViewModelRequest request);

        void Show(MvxViewModelRequest request, bool addToBackstack);

        void Close(IMvxViewModel viewModel);

        void HideKeyboard();

        void ClearFragmentHistory();
    }
}
