/*
 * Follow-up JALNETRO dialog that differs from its base only in the fixed subtitle set at
 * construction.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.JALNETRO
{
    public class JALNETROSecondDialogViewModel : JALNETRODialogViewModel
    {
        public JALNETROSecondDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
            Text = new Literal("EqualityModal2Subtitle");
        }
    }
}
