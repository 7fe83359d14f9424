/*
 * Child dialog fragment with bottom-up animation whose content is the binding-inflated
 * RallaraMonthSelectionDialogView layout, with no logic of its own.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class RallaraMonthSelectionDialogView : FragmentBase, IChildView
    {
       

        #region Platform specific code
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the binding-inflated layout is returned; the view from the base call is not
            // used.
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.RallaraMonthSelectionDialogView, null);
        }
        #endregion
    }
}
