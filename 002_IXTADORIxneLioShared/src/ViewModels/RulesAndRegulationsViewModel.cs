/*
 * A view model that adds no members of its own and only passes both services to BaseViewModel's
 * constructor.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{

    public class RulesAndRegulationsViewModel : BaseViewModel
    {
        public RulesAndRegulationsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
			: base(dialogService, authenticationContext)
        {
        }
    }

}
