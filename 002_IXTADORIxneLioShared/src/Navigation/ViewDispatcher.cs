/*
 * Sends navigation requests and presentation changes to the view presenter through the main-thread
 * dispatcher, so the presenter is only touched on the UI thread.
 */
using System;

using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class ViewDispatcher : IMvxViewDispatcher, IMvxMainThreadDispatcher
    {
        private readonly IMvxMainThreadDispatcher mainThreadDispather;
        private readonly IMvxViewPresenter presenter;

        public ViewDispatcher(IMvxMainThreadDispatcher mainThreadDispather, IMvxViewPresenter presenter)
        {
            this.mainThreadDispather = mainThreadDispather;
            this.presenter = presenter;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            // The presenter call is wrapped in a lambda and queued, so the returned bool comes
            // from the main-thread dispatcher, not from the presenter.
            return RequestMainThreadAction(() => presenter.Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return RequestMainThreadAction(() => presenter.ChangePresentation(hint));
        }

        public bool RequestMainThreadAction(Action action)
        {
            return mainThreadDispather.RequestMainThreadAction(action);
        }
    }
}
