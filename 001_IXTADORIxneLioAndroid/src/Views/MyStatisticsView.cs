/*
 * Inflates the personal statistics layout with MvvmCross binding and gives the medals wrapper a
 * zero width and weight 1, so a horizontal LinearLayout parent sizes it from leftover space.
 */
#region

using Android.Widget;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

#endregion

#region

using Android.OS;
using Android.Views;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class MyStatisticsView:FragmentBase {
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			View view = this.BindingInflate(Resource.Layout.my_statistics, null);
			LinearLayout lyoMedalsWrapper = view.FindViewById<LinearLayout>(Resource.Id.lyoMedalsWrapper);
			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1f);
			lyoMedalsWrapper.LayoutParameters = layoutParams;

			return view;
		}
	}
}
