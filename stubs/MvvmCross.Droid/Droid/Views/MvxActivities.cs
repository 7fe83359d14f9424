// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Droid.Views): activities that own a view model and
// a binding context, report their lifecycle to the lifetime monitor and load their view model from the
// request carried by their intent.
using Cirrious.CrossCore.Core;
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Platform;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Views
{
    public interface IMvxAndroidView : IMvxBindingContextOwner, IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }

    /// <summary>
    /// Hands a request to the activity it starts: the request is kept here and the intent carries its key
    /// (extra "MvxLaunchData").
    /// </summary>
    public static class MvxAndroidViewRequests
    {
        public const string ExtraKey = "MvxLaunchData";

        private static readonly Dictionary<string, MvxViewModelRequest> Requests = new Dictionary<string, MvxViewModelRequest>();

        public static Intent PutRequest(Intent intent, MvxViewModelRequest request)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (Requests)
                Requests[key] = request;
            intent.PutExtra(ExtraKey, key);
            return intent;
        }

        public static MvxViewModelRequest GetRequest(Intent intent)
        {
            var key = intent?.Extras?.GetString(ExtraKey);
            if (key == null)
                return null;
            lock (Requests)
                return Requests.TryGetValue(key, out var request) ? request : null;
        }

        /// <summary>The view model for the intent's request through the view model loader, or null when it carries none.</summary>
        public static IMvxViewModel LoadViewModel(Intent intent, IMvxBundle savedState)
        {
            var request = GetRequest(intent);
            if (request == null)
                return null;
            return Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, savedState);
        }
    }

    /// <summary>What MvxActivity and MvxFragmentActivity share: lifecycle reports and the view model from the intent.</summary>
    public static class MvxAndroidActivityHelper
    {
        public static void Report(Activity activity, Action<IMvxAndroidActivityLifetimeListener> call)
        {
            if (Mvx.TryResolve<IMvxAndroidActivityLifetimeListener>(out var listener))
                call(listener);
        }

        public static void OnCreate(IMvxAndroidView view, Activity activity, Bundle bundle)
        {
            Report(activity, l => l.OnCreate(activity));
            if (view.ViewModel != null)
                return;
            IMvxBundle savedState = null;
            if (bundle != null && Mvx.TryResolve<IMvxSavedStateConverter>(out var converter))
                savedState = converter.Read(bundle);
            var viewModel = MvxAndroidViewRequests.LoadViewModel(activity.Intent, savedState);
            if (viewModel != null)
                view.ViewModel = viewModel;
        }

        public static void OnSaveInstanceState(IMvxAndroidView view, Bundle outState)
        {
            if (view.ViewModel == null || outState == null || !Mvx.TryResolve<IMvxSavedStateConverter>(out var converter))
                return;
            var state = new MvxBundle();
            view.ViewModel.SaveState(state);
            converter.Write(outState, state);
        }

        /// <summary>The layout read and bound; null when the layout cannot be read.</summary>
        public static View BindingInflate(IMvxAndroidView view, int layoutResId) => view.BindingInflate(layoutResId, null);
    }

    /// <summary>
    /// The view model, data context and binding context that MvxActivity, MvxFragmentActivity and MvxFragment
    /// keep (each owns one of these and delegates to it), and the two activities' lifecycle steps around their
    /// base calls.
    /// </summary>
    internal sealed class MvxAndroidViewCore
    {
        private readonly Action _onViewModelSet;
        private readonly Activity _activity;
        private readonly IMvxAndroidView _view;
        private IMvxViewModel _viewModel;

        /// <summary>For a fragment (no activity lifecycle): the binding context and what runs once the view model is set.</summary>
        public MvxAndroidViewCore(IMvxBindingContext bindingContext, Action onViewModelSet)
        {
            BindingContext = bindingContext;
            _onViewModelSet = onViewModelSet;
        }

        private MvxAndroidViewCore(Activity activity, IMvxAndroidView view, Action onViewModelSet)
            : this(new MvxAndroidBindingContext(activity, new MvxLayoutInflater(() => LayoutInflater.From(activity))), onViewModelSet)
        {
            _activity = activity;
            _view = view;
        }

        /// <summary>For an activity: its binding context inflates through the activity's own inflater.</summary>
        public static MvxAndroidViewCore ForActivity<TActivity>(TActivity activity, Action onViewModelSet)
            where TActivity : Activity, IMvxAndroidView
            => new MvxAndroidViewCore(activity, activity, onViewModelSet);

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                DataContext = value;
                _onViewModelSet();
            }
        }

        /// <summary>The layout read and bound and shown; the base shows it unbound when it cannot be read.</summary>
        public void SetContentView(int layoutResId, Action<View> setContentView, Action<int> baseSetContentView)
        {
            var view = MvxAndroidActivityHelper.BindingInflate(_view, layoutResId);
            if (view != null)
                setContentView(view);
            else
                baseSetContentView(layoutResId);
        }

        /// <summary>The view model is loaded from the intent's request first.</summary>
        public void OnCreate(Bundle bundle, Action<Bundle> baseOnCreate)
        {
            MvxAndroidActivityHelper.OnCreate(_view, _activity, bundle);
            baseOnCreate(bundle);
        }

        public void OnStart(Action baseOnStart)
        {
            baseOnStart();
            Report(l => l.OnStart(_activity));
        }

        public void OnRestart(Action baseOnRestart)
        {
            baseOnRestart();
            Report(l => l.OnRestart(_activity));
        }

        public void OnResume(Action baseOnResume)
        {
            baseOnResume();
            Report(l => l.OnResume(_activity));
        }

        public void OnPause(Action baseOnPause)
        {
            Report(l => l.OnPause(_activity));
            baseOnPause();
        }

        public void OnStop(Action baseOnStop)
        {
            Report(l => l.OnStop(_activity));
            baseOnStop();
        }

        public void OnSaveInstanceState(Bundle outState, Action<Bundle> baseOnSaveInstanceState)
        {
            baseOnSaveInstanceState(outState);
            MvxAndroidActivityHelper.OnSaveInstanceState(_view, outState);
        }

        public void OnDestroy(Action baseOnDestroy)
        {
            Report(l => l.OnDestroy(_activity));
            baseOnDestroy();
            BindingContext?.ClearAllBindings();
        }

        private void Report(Action<IMvxAndroidActivityLifetimeListener> call) => MvxAndroidActivityHelper.Report(_activity, call);
    }

    public class MvxActivity : Activity, IMvxAndroidView
    {
        private readonly MvxAndroidViewCore _core;

        public MvxActivity()
        {
            _core = MvxAndroidViewCore.ForActivity(this, OnViewModelSet);
        }

        protected MvxActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : this()
        {
        }

        public IMvxBindingContext BindingContext { get => _core.BindingContext; set => _core.BindingContext = value; }

        public object DataContext { get => _core.DataContext; set => _core.DataContext = value; }

        public IMvxViewModel ViewModel { get => _core.ViewModel; set => _core.ViewModel = value; }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResId) => _core.SetContentView(layoutResId, SetContentView, base.SetContentView);

        /// <summary>The view model is loaded from the intent's request first.</summary>
        protected override void OnCreate(Bundle bundle) => _core.OnCreate(bundle, base.OnCreate);

        protected override void OnStart() => _core.OnStart(base.OnStart);

        protected override void OnRestart() => _core.OnRestart(base.OnRestart);

        protected override void OnResume() => _core.OnResume(base.OnResume);

        protected override void OnPause() => _core.OnPause(base.OnPause);

        protected override void OnStop() => _core.OnStop(base.OnStop);

        protected override void OnSaveInstanceState(Bundle outState) => _core.OnSaveInstanceState(outState, base.OnSaveInstanceState);

        protected override void OnDestroy() => _core.OnDestroy(base.OnDestroy);
    }

    /// <summary>
    /// The launcher activity: shows its layout, runs the app's setup once (the MvxAndroidSetup subclass found
    /// in the app, built with the application context) and, when it resumes, starts the app's first view model.
    /// </summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        protected const int NoContent = 0;

        private readonly int _resourceId;
        private bool _navigated;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
            // The lifetime monitor exists once the primary steps ran: it learns of this activity before the app starts.
            MvxAndroidSetupSingleton.EnsureInitialized(ApplicationContext ?? this, GetType().Assembly,
                () => MvxAndroidActivityHelper.Report(this, l => l.OnCreate(this)));
            InitializationComplete();
        }

        /// <summary>Called once the setup has run.</summary>
        public virtual void InitializationComplete()
        {
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_navigated)
                return;
            _navigated = true;
            TriggerFirstNavigate();
        }

        protected virtual void TriggerFirstNavigate()
        {
            if (Mvx.TryResolve<IMvxAppStart>(out var start))
                start.Start();
            else
                MvxTrace.Error("No IMvxAppStart registered: the app did not call RegisterAppStart");
        }
    }
}
