/*
 * Child-view fragment typed to VideoOptionsDialogViewModel. It runs the base setup and inflates
 * the video options layout through the binding inflater.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Views
{
	/// <summary>
	/// Shows from the bottom via AnimateBottomUp.
	/// </summary>
	[AnimateBottomUp]
	public class VideoOptionsDialogView : FragmentBase<VideoOptionsDialogViewModel>, IChildView
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// Null parent: the caller attaches the returned view.
			return this.BindingInflate(Resource.Layout.dialog_video_options, null);
		}
	}
}
