/*
 * View model whose Send command navigates to ShareGameViewModel; its attributes add an analytics
 * label and an internet-connection requirement keyed "NetForShare".
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Share Game view")]
    [InternetConnectionRequired("NetForShare")]
    public class ShareTwitterViewModel : BaseViewModel
    {
        public ShareTwitterViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
        }

        public ICommand Send
        {
            // Each read of Send builds a new Command object, so binding sources get distinct
            // instances.
            get { return new Command(() => ShowViewModel<ShareGameViewModel>()); }
        }
    }
}
