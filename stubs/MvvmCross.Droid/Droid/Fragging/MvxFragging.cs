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
        private IMvxViewModel _viewModel;

        public MvxFragmentActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, new MvxLayoutInflater(() => LayoutInflater.From(this)));
        }

        protected MvxFragmentActivity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : this()
        {
        }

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
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResId)
        {
            var view = MvxAndroidActivityHelper.BindingInflate(this, layoutResId);
            if (view != null)
                SetContentView(view);
            else
                base.SetContentView(layoutResId);
        }

        /// <summary>The view model is loaded from the intent before the fragments are created.</summary>
        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidActivityHelper.OnCreate(this, this, bundle);
            base.OnCreate(bundle);
        }

        protected override void OnStart()
        {
            base.OnStart();
            MvxAndroidActivityHelper.Report(this, l => l.OnStart(this));
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            MvxAndroidActivityHelper.Report(this, l => l.OnRestart(this));
        }

        protected override void OnResume()
        {
            base.OnResume();
            MvxAndroidActivityHelper.Report(this, l => l.OnResume(this));
        }

        protected override void OnPause()
        {
            MvxAndroidActivityHelper.Report(this, l => l.OnPause(this));
            base.OnPause();
        }

        protected override void OnStop()
        {
            MvxAndroidActivityHelper.Report(this, l => l.OnStop(this));
            base.OnStop();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            MvxAndroidActivityHelper.OnSaveInstanceState(this, outState);
        }

        protected override void OnDestroy()
        {
            MvxAndroidActivityHelper.Report(this, l => l.OnDestroy(this));
            base.OnDestroy();
            BindingContext?.ClearAllBindings();
        }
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
        private IMvxViewModel _viewModel;

        public MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxLayoutInflater(() => LayoutInflater.From(Activity)));
        }

        protected MvxFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxLayoutInflater(() => LayoutInflater.From(Activity)));
        }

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
                OnViewModelSet();
            }
        }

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
