using System;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Cirrious.CrossCore.IoC;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Uri = Android.Net.Uri;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Android.Common;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Object = Java.Lang.Object;

namespace IXTADOR.IxneLio.Android.Views
{
    /// <summary>
    /// This class doesn't follow the FormsClick convention of making a base class XViewBase (including UI logic, but not platform-specific behavior)
    /// and inheriting it on each platform (in this case platform XView.
    /// It is just a practical approach to reducing the number of classes.
    /// </summary>
    public class NewsFeedView : FragmentBase<NewsFeedViewModel>
    {
        private IDisposable browserRequestedToken;

        #region Platform Specific Code

       

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.NewsFeedView, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Weak subscription, so the view model's event does not keep this fragment alive after
            // it is destroyed.
            browserRequestedToken = ViewModel.BrowserRequested.WeakSubscribe(OpenBrowser);

            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroyView()
        {
            browserRequestedToken?.Dispose();
            browserRequestedToken = null;
            base.OnDestroyView();
        }

        /// <summary>
        /// Hands the link to whichever app handles a view intent for the URL; an unparseable or
        /// empty value goes straight to Uri.Parse unchecked.
        /// </summary>
        void OpenBrowser(object sender, MvxValueEventArgs<string> mvxValueEventArgs)
        {
            this.StartActivity(new Intent(Intent.ActionView, Uri.Parse(mvxValueEventArgs.Value)));
        }
        #endregion
    }
}
