/*
 * Base fragment for MvvmCross views that survives process recreation. It saves its view model's
 * type name and state in the instance bundle and rebuilds the view model from them in OnCreate. It
 * disposes and clears the view model on destroy. It also offers helpers for child-fragment
 * transactions, pixel/dip conversion, text with tappable links, equal view heights and hiding the
 * keyboard. The generic subclass only casts ViewModel to its type argument.
 */
using System;
using System.Linq;

using Android.OS;
using Android.Views;
using Square.Picasso;
using Android.Widget;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Java.Lang;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels;

using ICharSequence = Java.Lang.ICharSequence;
using Object = Java.Lang.Object;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Views;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Droid.Fragging.Fragments;
using IXTADOR.IxneLio.Shared.Base;
using IXTADOR.IxneLio.Shared.Services;

namespace IXTADOR.IxneLio.Android.Views.Base
{
    public class FragmentBase<TViewModel> : FragmentBase
    {
        public new TViewModel ViewModel
        {
            // The getter cast throws if the current view model is not a TViewModel.
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = (IMvxViewModel)value; }
        }
    }

    public class FragmentBase : MvxFragment
    {
        /// <summary>
        /// OnSaveInstanceState stores the assembly-qualified view model type under this key, and
        /// OnCreate reads it back.
        /// </summary>
        private const string ViewModelTypeBundleKey = "VMType";

        /// <summary>
        /// Subclasses can set this to false to keep the view model undisposed. The reference is
        /// still cleared in OnDestroy.
        /// </summary>
        protected bool DisposeViewModelOnDestroy = true;


        // Routing

        public void AddNestedFragment(int container, Fragment fragment, bool addToStack = false, string tag = null)
        {
            // Adds when the fragment is untagged, or when no child fragment already has this tag,
            // so a tagged fragment isn't added twice.
            if ((fragment != null && string.IsNullOrEmpty(tag)) || ChildFragmentManager.FindFragmentByTag(tag) == null)
            {
                var fragmentTransaction = ChildFragmentManager.BeginTransaction();

                fragmentTransaction.Add(container, fragment, tag);

                // Adding to the back stack lets the back button undo this transaction.
                if (addToStack) fragmentTransaction.AddToBackStack(null);

                fragmentTransaction.Commit();
            }
        }

        public void ReplaceNestedFragment(int container, Fragment fragment, bool addToStack = false)
        {
            var fragmentTransaction = ChildFragmentManager.BeginTransaction();

            // Replace removes every fragment currently in the container before adding the new one.
            fragmentTransaction.Replace(container, fragment);

            if (addToStack) fragmentTransaction.AddToBackStack(null);

            fragmentTransaction.Commit();
        }

        public void RemoveNestedFragment(FragmentBase fragment)
        {
            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            ft.Remove(fragment);
            ft.Commit();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            Log.Debug("TRACE: OnCreate: {0}", this);

            // The view model is only rebuilt when an earlier OnSaveInstanceState wrote the type
            // key. It is assigned before base.OnCreate, so the base finds it already set.
            if (savedInstanceState != null && savedInstanceState.ContainsKey(ViewModelTypeBundleKey))
            {
                var viewModelTypeName = savedInstanceState.GetString(ViewModelTypeBundleKey);
                var viewModelType = Type.GetType(viewModelTypeName);
                var savedState = GetSavedStateFromBundle(savedInstanceState);
                var request = new MvxViewModelRequest(viewModelType, null, null, MvxRequestedBy.Unknown);
                ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, savedState);
            }

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Reports the runtime fragment type as the current screen each time a view is built.
            Mvx.Resolve<IAppCenterTracker>()?.TrackEvent(IXTADOR.IxneLio.Shared.Services.ACEvent.CurrentScreen,
                "current", this.GetType().ToString());
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Only view models with the Once protocol get the prompt here.
            if (ViewModel is IRallaraTrainerViewModel rallaraTrainerViewModel &&
                rallaraTrainerViewModel.ShowProtocol == RallaraTrainerShowProtocol.Once)
            {
                rallaraTrainerViewModel.PossiblyPromptRallaraTrainer();
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            Log.Debug("TRACE: OnSaveInstanceState: {0}", this);

            if (ViewModel != null)
            {
                // The assembly-qualified name lets Type.GetType in OnCreate resolve the type from
                // any assembly.
                outState.PutString(ViewModelTypeBundleKey, ViewModel.GetType().AssemblyQualifiedName);

                if (Mvx.TryResolve<IMvxSavedStateConverter>(out var stateConverter))
                {
                    stateConverter.Write(outState, this.CreateSaveStateBundle());
                }
                else
                {
                    MvxTrace.Warning("Saved state converter not available - saving state will be hard");
                }
            }

            base.OnSaveInstanceState(outState);
        }

        public override void OnDestroy()
        {
            Log.Debug("TRACE: OnDestroy: {0}", this);

            // The view model is disposed only when the flag allows it, but the reference is always
            // cleared.
            if (DisposeViewModelOnDestroy)
            {
                ViewModel.DisposeIfDisposable();
            }
            ViewModel = null;
            base.OnDestroy();
        }

        public AlertView GetAlertFragment()
        {
            // Returns the first AlertView among the child fragments, or null if there is none or
            // the list is null.
            return ChildFragmentManager.Fragments?.FirstOrDefault(f => f is AlertView) as AlertView;
        }

        /// <summary>
        /// Height over width. For example, 1920 / 1080 gives about 1.78.
        /// </summary>
        public double CurrentAspectRatio => Resources.DisplayMetrics.HeightPixels / (double)Resources.DisplayMetrics.WidthPixels;

        private IMvxBundle GetSavedStateFromBundle(Bundle bundle)
        {
            // A null bundle or a missing converter yields null, and LoadViewModel then gets no
            // saved state.
            if (bundle == null)
                return null;

            if (!Mvx.TryResolve<IMvxSavedStateConverter>(out var stateConverter))
            {
                MvxTrace.Trace("No saved state converter available - this is OK if seen during start");
                return null;
            }

            return stateConverter.Read(bundle);
        }

        public int ConvertPxtoDip(int pixel)
        {
            // Adding 0.5 before truncating rounds positive values to the nearest integer. For
            // example, 100 px at density 2.625 gives 38.1 + 0.5, which is 38.
            return (int)(pixel / Resources.DisplayMetrics.Density + 0.5f);
        }

        public int ConvertDiptoPx(int pixel)
        {
            // Same rounding in the other direction. For example, 10 at density 2.625 gives 26.25 +
            // 0.5, which is 26.
            return (int)(pixel * Resources.DisplayMetrics.Density + 0.5f);
        }

        /// <summary>
        /// Leaves the text view unchanged if it isn't found or if the view model provides neither
        /// kind of text.
        /// </summary>
        public void SetDescriptionText(View parent, int textViewId, int index = 0)
        {
            var textView = parent.FindViewById<TextView>(textViewId);
            if (textView == null)
            {
                return;
            }

            //set a single text
            if (ViewModel is ISpannableTextBuilder builder)
            {
                //text
                var literal = builder.GetLocalizedText(index);
                var linkTexts = builder.GetLocalizedLinkTexts(index);
                var actions = builder.GetLocalizedLinkActions(index);

                //set
                var t = new SpannableStringBuilder().BuildTextWithLinks(literal, linkTexts, actions);
                textView.SetText(t, TextView.BufferType.Spannable);
                // Without a movement method, link spans in a TextView do not react to taps.
                textView.MovementMethod = new LinkMovementTouchMethod();

            }
            else
            {
                if (ViewModel is IChoiceDialogViewModel choiceDialogViewModel)
                {
                    var l = choiceDialogViewModel.Text;
                    if (l != null)
                    {
                        textView.SetText(l.ToString(), TextView.BufferType.Normal);
                    }
                }
            }
            
           
        }

        public void SetSameHeightAsView<T>(View parent, int sourceId, int targetId)
            where T : TextView
        {
            var proceedBtn = parent.FindViewById<T>(sourceId);
            var skipBtn = parent.FindViewById<T>(targetId);

            // Post defers the copy until after layout, because the source height is still 0 before
            // the view is measured.
            proceedBtn.Post(() => {
                skipBtn.SetHeight(proceedBtn.Height);
            });
        }

        public void CloseKeyboard()
        {
            // The root view's window token is used to hide the keyboard for the whole window, and
            // any focused view then loses focus.
            View view = this.View.RootView;
            var inputManager = (global::Android.Views.InputMethods.InputMethodManager)this.Context.GetSystemService(global::Android.Content.Context.InputMethodService);
            inputManager.HideSoftInputFromWindow(view.WindowToken, 0);
            view.FindFocus()?.ClearFocus();
        }

    }
}
