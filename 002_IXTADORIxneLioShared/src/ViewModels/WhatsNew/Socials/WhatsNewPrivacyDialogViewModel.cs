/*
 * Wizard dialog that offers to edit the user profile. EditProfile closes the dialog with true,
 * which lets a waiting wizard advance. After a 50 ms pause it opens the user profile view model.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials
{
    public class WhatsNewPrivacyDialogViewModel : WhatsNewDialogViewModelBase
    {
        private ICommand editProfileCommand;

        public ICommand EditProfile
        {
            get {return editProfileCommand;}
        }

        public WhatsNewPrivacyDialogViewModel(IDialogCallbackService dialogService,
                                              IAuthenticationContext authenticationContext) : 
            base(dialogService, authenticationContext, HighlightedSection.Default)
        { 
            editProfileCommand = new Command(async () =>
            { 
                CloseDialog(true);
                await Task.Delay(50);
                ShowViewModel<UserProfileViewModel>();
            });
        
        }
    }
}
