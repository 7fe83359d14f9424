// Stands in for MvvmCross 3 (Cirrious.MvvmCross.Views): dispatching requests to the platform's presenter.
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Views
{
    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public interface IMvxViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
    }

    /// <summary>Base for platform presenters: a close hint becomes Close(view model).</summary>
    public abstract class MvxViewPresenter : IMvxViewPresenter
    {
        public abstract void Show(MvxViewModelRequest request);

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxClosePresentationHint close)
                Close(close.ViewModelToClose);
        }

        public abstract void Close(IMvxViewModel viewModel);
    }
}
