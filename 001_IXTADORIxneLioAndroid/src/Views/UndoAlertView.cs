/*
 * Child dialog built on WhatsNewMagnometerSectionDialogViewBase that swaps in the UndoAlertSection
 * layout, inflated with bindings. The base OnCreateView still runs, but its returned view is
 * discarded in favour of this layout.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Wizard;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views
{
    public class UndoAlertView : WhatsNewMagnometerSectionDialogViewBase, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.UndoAlertSection, null);
        }
    }
}
