/*
 * Shared base for the JALNETRO choice dialogs. The result is the raw accept/cancel answer, both
 * dialogs use the same accept and cancel button keys, and no header key is given because HeaderKey
 * returns null.
 */
using IXTADOR.IxneLio.Shared.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.JALNETRO
{
    public abstract class JALNETRODialogViewModel : ChoiceDialogViewModel<bool>
    {
        protected JALNETRODialogViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
        }

        public override bool GetResult(bool answer)
        {
            return answer;
        }

        public override string AcceptButtonKey()
        {
            return "EqualityModalButton";
        }

        public override string CancelButtonKey()
        {
            return "ModalShopInternalCancel";
        }

        public override string HeaderKey()
        {
            return null;
        }
    }
}
