/*
 * Binds the KingOfChess layout to its view model, then sets up two buttons from view model state
 * before the base OnViewCreated runs: a website link and a time picker.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Content;
using Android.Net;
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Android.Views
{
	public class KingOfChessView:FragmentBase<KingOfChessViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(Resource.Layout.KingOfChess, null);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			var btnLinkToWebsite = view.FindViewById<Button>(Resource.Id.btnLink);
			// With an empty or missing SiteUrl no handler is attached, so the button stays in
			// place but tapping it does nothing.
			if(!StringExtensions.IsNullOrEmpty(this.ViewModel.LiveEvent.SiteUrl)) {
				btnLinkToWebsite.Click += delegate {
				                this.StartActivity(new Intent(Intent.ActionView, Uri.Parse(this.ViewModel.LiveEvent.SiteUrl)));
				};
			}

			var btnPickTime = view.FindViewById<Button>(Resource.Id.btnPickTime);
			// The picker button is only ever made visible here; in other cases it keeps whatever
			// visibility the layout gives it.
			if(this.ViewModel.NeedsPicker && !this.ViewModel.IsUserOptedIn)
				btnPickTime.Visibility = ViewStates.Visible;

			base.OnViewCreated(view, savedInstanceState);
		}
	}
}
