/*
 * Choice dialog that differs from its base only in supplying the GDPR newsletter layout.
 */
using IXTADOR.IxneLio.Android.Views.Base;

namespace IXTADOR.IxneLio.Android.Views
{
    public class GDPRNewsletterDialogView : ChoiceDialogView
    {
        public override int LayoutResource() => Resource.Layout.dialog_gdpr_newsletter;
    }
}
