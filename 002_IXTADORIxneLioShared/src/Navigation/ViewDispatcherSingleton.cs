/*
 * Registers as the MvvmCross main-thread dispatcher singleton and forwards every call to whatever
 * IMvxViewDispatcher the container resolves, so callers can be created before that dispatcher is
 * registered.
 */
using System;
using System.Threading;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace IXTADOR.IxneLio.Shared.Navigation
{
    public class ViewDispatcherSingleton : MvxSingleton<IMvxMainThreadDispatcher>, IMvxViewDispatcher, IMvxMainThreadDispatcher
    {
        /// <summary>
        /// Resolution waits until the first call. LazyThreadSafetyMode.None means that first
        /// resolve takes no lock.
        /// </summary>
        private readonly Lazy<IMvxViewDispatcher> resolvedDispatcher = new Lazy<IMvxViewDispatcher>(Mvx.Resolve<IMvxViewDispatcher>, LazyThreadSafetyMode.None);

        public bool RequestMainThreadAction(Action action)
        {
            return resolvedDispatcher.Value.RequestMainThreadAction(action);
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return resolvedDispatcher.Value.ShowViewModel(request);
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return resolvedDispatcher.Value.ChangePresentation(hint);
        }
    }
}
