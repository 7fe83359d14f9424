/*
 * What's-new magnometer dialog that inflates its own layout. The base's OnViewCreated then resizes
 * the top overlay and places the dialog panel on the returned view.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    public class WhatsNewMagnomenterDialogView : WhatsNewMagnometerSectionDialogViewBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.dialog_magnometer_whatsnew, null);
        }
    }
}
