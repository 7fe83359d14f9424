/*
 * Presents the View_SingleSelectionDialog layout as a fragment with MvvmCross bindings and marks
 * it with IChildView; it adds no behaviour of its own.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class SingleSelectionDialogView : FragmentBase, IChildView {
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // base call needed to call ViewCreated method
            // ReSharper disable once RedundantCall
            base.OnCreateView (inflater, container, savedInstanceState);
            // Null root: the fragment host attaches the returned view.
            return this.BindingInflate(Resource.Layout.View_SingleSelectionDialog, null);
        }
    }
}
