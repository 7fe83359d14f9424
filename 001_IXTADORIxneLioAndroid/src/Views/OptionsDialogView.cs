/*
 * Fragment for the options dialog, marked as an IChildView. It creates its content only by
 * binding-inflating the OptionsDialogView layout.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    public class OptionsDialogView : FragmentBase, IChildView
    {
        #region Platform specific code
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Runs the base setup, but returns the bound layout, inflated without a parent, in
            // place of the base result.
            base.OnCreateView(inflater, container, savedInstanceState);

            return this.BindingInflate(Resource.Layout.OptionsDialogView, null);
        }
        #endregion
    }
}
