/*
 * Shows a bound Twitter feed and opens links outside the app. The view model's BrowserRequested
 * event is subscribed when the view is created, and each requested URL starts an ACTION_VIEW
 * intent.
 */
#region

using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class TwitterFeedView:FragmentBase<TwitterFeedViewModel> {
		/// <summary>
		/// Token for the BrowserRequested subscription. Holding it keeps the weak subscription
		/// alive until OnDestroyView disposes it and sets it to null, so a second destroy does
		/// nothing.
		/// </summary>
		private System.IDisposable _browserRequestedToken;
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);


			return this.BindingInflate(Resource.Layout.feed_twitter, null);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			this._browserRequestedToken = this.ViewModel.BrowserRequested.WeakSubscribe<string>(this.OpenBrowser);

			base.OnViewCreated(view, savedInstanceState);
		}

		public override void OnDestroyView()
		{
			if (this._browserRequestedToken != null) {
				this._browserRequestedToken.Dispose();
				this._browserRequestedToken = null;
			}

			base.OnDestroyView();
		}

		private void OpenBrowser(object sender, MvxValueEventArgs<string> mvxValueEventArgs)
		{
			this.StartActivity(new Intent(Intent.ActionView, Uri.Parse(mvxValueEventArgs.Value)));
		}
	}
}
