/*
 * Privacy dialog for a signed-out user, differing from its base only in showing the logged-out
 * text.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public class GDPRPrivacySignUpDialogViewModel : GDPRPrivacyDialogViewModel
    {
        public GDPRPrivacySignUpDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext) { }

        protected override string TextKey() => "PrivacyOverlayTextLoggedOut";
    }    
}
