/*
 * Child dialog fragment with bottom-up animation that shows the bound
 * RallaraAgeSelectionDialogView layout and adds no code of its own beyond inflating it.
 */
using Android.OS;
using Android.Views;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace IXTADOR.IxneLio.Android.Views
{
    [AnimateBottomUp]
    public class RallaraAgeSelectionDialogView : FragmentBase, IChildView
    {


        #region Platform specific code

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base setup runs first, and its returned view is discarded in favour of the
            // binding-inflated layout.
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.RallaraAgeSelectionDialogView, null);
        }
        #endregion
    }
}
