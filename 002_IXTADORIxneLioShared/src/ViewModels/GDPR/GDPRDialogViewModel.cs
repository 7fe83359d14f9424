/*
 * Base for yes/no GDPR dialogs. GetResult wraps the user's answer together with the subclass's
 * GetGDPRSetting, so whoever receives the result learns both which setting was asked about and
 * what was chosen.
 */
using IXTADOR.IxneLio.Shared.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public abstract class GDPRDialogViewModel : ChoiceDialogViewModel<GDPRDialogBoxResult>
    {
        public abstract GDPRSetting GetGDPRSetting();

        public override GDPRDialogBoxResult GetResult(bool answer)
        {
            return new GDPRDialogBoxResult(GetGDPRSetting(), answer);
        }

        protected GDPRDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
        }
    }
}
