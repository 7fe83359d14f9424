/*
 * Newsletter opt-in dialog. It fixes the setting to Newsletter and supplies the resource keys for
 * the title and both buttons, so an answer comes back as a GDPRDialogBoxResult for Newsletter.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public class GDPRNewsletterDialogViewModel : GDPRDialogViewModel
    {
        public GDPRNewsletterDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
            // The body text is set once at construction, not built on request as in the privacy
            // dialog.
            Text = new Literal("EmailOptinOverlayText");
        }

        public override string HeaderKey()
        {
            return "EmailOptinOverlayTitle";
        }

        public override string AcceptButtonKey()
        {
            return "FeedbackRateYes";
        }

        public override string CancelButtonKey()
        {
            return "ModalShopInternalCancel";
        }

        public override GDPRSetting GetGDPRSetting()
        {
            return GDPRSetting.Newsletter;
        }
    }
}
