/*
 * Inflates the picture chooser layout with binding. Once the view exists, it hands the
 * PictureChooserViewModel the LifetimeMonitor.RequestWriteExternalStorage method as its
 * permission-request delegate, so the view model can ask for external storage write access through
 * the Android side.
 */
using Android.OS;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
#region

using Android.Views;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class PictureChooserView:FragmentBase, IChildView {

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			return this.BindingInflate(Resource.Layout.view_picturechooser, null);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			var model = ViewModel as PictureChooserViewModel;

			model.RequestPermission = LifetimeMonitor.RequestWriteExternalStorage;

		}
	}
}
