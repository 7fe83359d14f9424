/*
 * Inflates the archive statistics layout with MvvmCross binding, then replaces the medals
 * wrapper's layout parameters so it is sized by weight. The creation and view-created overrides
 * add nothing beyond their base calls.
 */
#region

using Android.Widget;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

#endregion

#region

using Android.OS;
using Android.Views;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class ArchiveStatisticsView:FragmentBase {
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			View view = this.BindingInflate(Resource.Layout.archive_statistics, null);
			LinearLayout lyoMedalsWrapper = view.FindViewById<LinearLayout>(Resource.Id.lyoMedalsWrapper);
			// Width 0 with weight 1 makes a horizontal LinearLayout parent give this wrapper its
			// share of the leftover width instead of measuring its content.
			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1f);
			lyoMedalsWrapper.LayoutParameters = layoutParams;

			return view;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
		}
	}
}
