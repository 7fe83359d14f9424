/*
 * Defines an alert view model that adds no members of its own and relies wholly on AlertViewModel.
 */
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UndoAlertViewModel : AlertViewModel
    {
        #region Call init

        /// <summary>
        /// Both services go unchanged to the AlertViewModel constructor.
        /// </summary>
        public UndoAlertViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
        }

        #endregion
    }
}
