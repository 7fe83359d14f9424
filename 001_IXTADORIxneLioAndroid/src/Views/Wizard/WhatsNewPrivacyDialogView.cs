using Android.OS;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Views.Base;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views.Wizard
{
    /// <summary>
    /// The social wizard's privacy step for a signed-in user; inflates the privacy layout only.
    /// </summary>
    public class WhatsNewPrivacyDialogView : FragmentBase, IChildView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.dialog_whats_new_privacy, null);
        }
    }
}
