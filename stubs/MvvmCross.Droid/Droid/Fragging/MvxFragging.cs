// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Droid.Fragging and .Fragging.Fragments): the
// support-library activity and fragment that own a view model and a binding context.
using Cirrious.CrossCore.Core;
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.Droid.Views;
using Cirrious.MvvmCross.ViewModels;

namespace Cirrious.MvvmCross.Droid.Fragging
{
    public class MvxFragmentActivity : FragmentActivity, IMvxAndroidView
    {
        private readonly MvxAndroidViewCore _core;

        public MvxFragmentActivity()
        {
            _core = MvxAndroidViewCore.ForActivity(this, OnViewModelSet);
        }

        protected MvxFragmentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : this()
        {
        }

        public IMvxBindingContext BindingContext { get => _core.BindingContext; set => _core.BindingContext = value; }

        public object DataContext { get => _core.DataContext; set => _core.DataContext = value; }

        public IMvxViewModel ViewModel { get => _core.ViewModel; set => _core.ViewModel = value; }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResId) => _core.SetContentView(layoutResId, SetContentView, base.SetContentView);

        /// <summary>The view model is loaded from the intent before the fragments are created.</summary>
        protected override void OnCreate(Bundle bundle) => _core.OnCreate(bundle, base.OnCreate);

        protected override void OnStart() => _core.OnStart(base.OnStart);

        protected override void OnRestart() => _core.OnRestart(base.OnRestart);

        protected override void OnResume() => _core.OnResume(base.OnResume);

        protected override void OnPause() => _core.OnPause(base.OnPause);

        protected override void OnStop() => _core.OnStop(base.OnStop);

        protected override void OnSaveInstanceState(Bundle outState) => _core.OnSaveInstanceState(outState, base.OnSaveInstanceState);

        protected override void OnDestroy() => _core.OnDestroy(base.OnDestroy);
    }
}

namespace Cirrious.MvvmCross.Droid.Fragging.Fragments
{
    public interface IMvxFragmentView : IMvxBindingContextOwner, IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }

    /// <summary>A fragment whose view model is set by its host; BindingInflate binds its layout to it.</summary>
    public class MvxFragment : Fragment, IMvxFragmentView
    {
        private readonly MvxAndroidViewCore _core;

        public MvxFragment()
        {
            _core = CreateCore();
        }

        protected MvxFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _core = CreateCore();
        }

        /// <summary>The binding context inflates through the activity the fragment is attached to, once it is.</summary>
        private MvxAndroidViewCore CreateCore()
            => new MvxAndroidViewCore(new MvxAndroidBindingContext(null, new MvxLayoutInflater(() => LayoutInflater.From(Activity))), OnViewModelSet);

        public IMvxBindingContext BindingContext { get => _core.BindingContext; set => _core.BindingContext = value; }

        public object DataContext { get => _core.DataContext; set => _core.DataContext = value; }

        public IMvxViewModel ViewModel { get => _core.ViewModel; set => _core.ViewModel = value; }

        protected virtual void OnViewModelSet()
        {
        }

        /// <summary>Reads the layout and binds it to this fragment's view model.</summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup)
            => ((IMvxAndroidBindingContext)BindingContext).BindingInflate(resourceId, viewGroup);

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => ((IMvxAndroidBindingContext)BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);

        /// <summary>The bindings of the old view are dropped; OnCreateView binds a new one.</summary>
        public override void OnDestroyView()
        {
            BindingContext?.ClearAllBindings();
            base.OnDestroyView();
        }
    }

    public static class MvxFragmentExtensions
    {
        /// <summary>The view model's saved values (its SaveState), to keep with the fragment's state.</summary>
        public static IMvxBundle CreateSaveStateBundle(this IMvxFragmentView fragment)
        {
            var bundle = new MvxBundle();
            fragment.ViewModel?.SaveState(bundle);
            return bundle;
        }
    }
}
