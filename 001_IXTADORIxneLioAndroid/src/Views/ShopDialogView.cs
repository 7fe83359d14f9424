/*
 * Sets up a paged shop dialog. The pager opens on its second page, a title indicator follows the
 * pager, and a click on the view model's banner scrolls the pager back to the first page.
 */
#region

using Android.OS;
using Android.Support.V4.View;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Android.Controls.Tabs;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Views;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class ShopDialogView:FragmentBase<ShopDialogViewModel>, IChildView {

		private ViewPager _pager;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			View bind = this.BindingInflate(Resource.Layout.shop_dialog, null);

			this._pager = bind.FindViewById<ViewPager>(Resource.Id.pager);
			// Index 1 is the second page; index 0 is the one the banner click smoothly scrolls to.
			this._pager.CurrentItem = 1;
			var indicator = bind.FindViewById<TitlePageIndicator>(Resource.Id.titles);
			indicator.SetViewPager(this._pager);


			this.ViewModel.Banner.OnBannerClick.WeakSubscribe((a, b) => { this._pager.SetCurrentItem(0, true); });


			return bind;
		}
	}
}
