/*
 * Inflates the trainings_list_free_row layout through MvvmCross binding so its contents bind to
 * the fragment's view model; no other setup is done.
 */
#region

using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class TrainingsListFreeRowView:FragmentBase {

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(Resource.Layout.trainings_list_free_row, null);
		}
	}
}
