/*
 * Fragment for the friend options dialog. It only inflates FriendManagementOptionsDialogSection
 * with MvvmCross bindings to its FriendOptionDialogViewModel, and it carries the AnimateBottomUp
 * attribute and the IChildView marker.
 */
using Android.App;
using Android.Content;
using Android.OS;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Attributes;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views
{
	[AnimateBottomUp]
	public class FriendOptionsDialogView : FragmentBase<FriendOptionDialogViewModel>, IChildView
    {
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is discarded; the bound inflated layout is what the fragment shows.
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.FriendManagementOptionsDialogSection, null);
        }
	}
}
