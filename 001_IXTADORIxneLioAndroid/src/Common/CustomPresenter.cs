/*
 * Routes MvvmCross navigation: a view model type registered through Register is shown and closed
 * by its IFragmentHost, and any other type falls through to the base Android presenter. After
 * either path closes a view model, OnClosed is called on it if it implements IDialogViewModel.
 * Presentation hints go to the first non-null registered host: a CloseAllPresentationHint clears
 * that host's fragment history, while any other hint first hides its keyboard and is then handled
 * by the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Presenter;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;


namespace IXTADOR.IxneLio.Android.Common
{
    public class CustomPresenter : MvxAndroidViewPresenter, ICustomPresenter
    {
        /// <summary>
        /// Keyed by exact view model type, so a subclass of a registered type is not matched and
        /// goes to the base presenter.
        /// </summary>
        private Dictionary<Type, IFragmentHost> dictionary = new Dictionary<Type, IFragmentHost>();

        public override void Show(MvxViewModelRequest request)
        {
            IFragmentHost host;
            if (this.dictionary.TryGetValue(request.ViewModelType, out host))
            {
                host.Show(request);
                return;
            }
            
            base.Show(request);
        }

		public override void Close(IMvxViewModel viewModel)
        {
            IFragmentHost host;

            if(this.dictionary.TryGetValue(viewModel.GetType(), out host))
            {
                host.Close(viewModel);
            }
            else
            {
                base.Close(viewModel);
            }

			// Runs after the host or base close, whichever path was taken.
			IDialogViewModel dlg = viewModel as IDialogViewModel;
			if (dlg != null)
			{
				dlg.OnClosed();
			}
        }

        public override void ChangePresentation(MvxPresentationHint hint)
        {
            // With no non-null host registered, a close-all hint does nothing at all, since the
            // base is not called on this branch.
            if(hint is CloseAllPresentationHint)
            {
                if (dictionary.Any(h => h.Value != null))
                {
                    // Dictionary enumeration order is not defined, so with several hosts "first"
                    // is not a reliable choice.
                    var current = dictionary.First(h => h.Value != null).Value;
                    current.ClearFragmentHistory();
                    return;
                }
            }
            else
            {
                if (dictionary.Any(h => h.Value != null))
                {
                    var current = dictionary.First(h => h.Value != null).Value;
                    current.HideKeyboard();
                }

                base.ChangePresentation(hint);
            }
        }

        public void Register(Type viewModelType, IFragmentHost host)
        {
            // The indexer replaces a host already registered for the same type instead of
            // throwing.
            dictionary[viewModelType] = host;
        }
    }
 }
