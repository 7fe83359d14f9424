// Stands in for MvvmCross 3 (Cirrious.MvvmCross.ViewModels): view models and the navigation they start.
using System;
using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Platform;
using Cirrious.MvvmCross.Views;

namespace Cirrious.MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        MvxRequestedBy RequestedBy { get; set; }
        void Init(IMvxBundle parameters);
        void ReloadState(IMvxBundle state);
        void Start();
        void SaveState(IMvxBundle state);
    }

    /// <summary>
    /// Builds navigation requests and hands them to the view dispatcher: the MvxSingleton main-thread
    /// dispatcher when it is also a view dispatcher, else the IMvxViewDispatcher registered in IoC.
    /// </summary>
    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected IMvxViewDispatcher ViewDispatcher
        {
            get
            {
                // If the main-thread dispatcher is not a view dispatcher, this stub falls back to
                // IoC and then to null, which the navigation methods below turn into a warning and
                // a false result; MvvmCross casts the dispatcher directly, so the same setup
                // throws InvalidCastException there.
                if (Dispatcher is IMvxViewDispatcher viewDispatcher)
                    return viewDispatcher;
                return Mvx.TryResolve<IMvxViewDispatcher>(out var resolved) ? resolved : null;
            }
        }

        protected bool ShowViewModel<TViewModel>() where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), null, null, null);

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy);

        protected bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues,
            IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModel(typeof(TViewModel), parameterValues, presentationBundle, requestedBy);

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null) where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);

        protected bool ShowViewModel(Type viewModelType)
            => ShowViewModelImpl(viewModelType, null, null, null);

        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null)
            => ShowViewModelImpl(viewModelType,
                parameterValuesObject == null ? null : new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary()),
                presentationBundle, requestedBy);

        protected bool ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues,
            IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            => ShowViewModelImpl(viewModelType, parameterValues == null ? null : new MvxBundle(parameterValues),
                presentationBundle, requestedBy);

        protected bool ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null)
            => ShowViewModelImpl(viewModelType, parameterBundle, presentationBundle, requestedBy);

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            var dispatcher = ViewDispatcher;
            if (dispatcher == null)
            {
                MvxTrace.Warning("No view dispatcher: presentation change {0} dropped", hint?.GetType().Name);
                return false;
            }
            return dispatcher.ChangePresentation(hint);
        }

        private bool ShowViewModelImpl(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle,
            MvxRequestedBy requestedBy)
        {
            var request = new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle, requestedBy);
            var dispatcher = ViewDispatcher;
            if (dispatcher == null)
            {
                MvxTrace.Warning("No view dispatcher: navigation to {0} dropped", viewModelType.Name);
                return false;
            }
            return dispatcher.ShowViewModel(request);
        }
    }

    /// <summary>
    /// The loader calls, in order: InitFromBundle and the public Init methods (parameters from the request),
    /// ReloadFromBundle and the public ReloadState methods (when there is saved state), then Start.
    /// </summary>
    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public MvxRequestedBy RequestedBy { get; set; }

        public void Init(IMvxBundle parameters) => InitFromBundle(parameters);

        public void ReloadState(IMvxBundle state) => ReloadFromBundle(state);

        public virtual void Start()
        {
        }

        public void SaveState(IMvxBundle state) => SaveStateToBundle(state);

        protected virtual void InitFromBundle(IMvxBundle parameters)
        {
        }

        protected virtual void ReloadFromBundle(IMvxBundle state)
        {
        }

        protected virtual void SaveStateToBundle(IMvxBundle bundle)
        {
        }

        protected bool Close(IMvxViewModel viewModel) => ChangePresentation(new MvxClosePresentationHint(viewModel));
    }
}
