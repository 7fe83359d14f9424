/*
 * Mana what's-new dialog that inflates the mana layout after the base call. The base's
 * OnViewCreated then sizes the overlays and places the dialog panel in this view.
 */
using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    public class WhatsNewManaDialogView : WhatsNewUserSectionDialogViewBase
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.dialog_whats_new_mana, null);
        }
    }
}
