/*
 * Backs the forgot-password screen with a single email entry that must be present and well formed,
 * prefilled from the navigation bundle. The reset command validates first and shows the collected
 * messages as an alert on failure. After a successful service call it navigates to the login view
 * model and then shows a confirmation alert.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Forgot password")]
    public class ForgotPasswordViewModel : BaseViewModel
    {
        private UserEntry username;
        private readonly UserEntrySet resetPasswordForm;

        private readonly ILoginAndRegistrationService service;

        //Data
        public UserEntry Username
        {
            get { return username; }
        }

        public ForgotPasswordViewModel(IDialogCallbackService dialogService, ILoginAndRegistrationService service, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
            this.service = service;

            this.username = new UserEntry(
                    new RequiredValidator("MissingEmail"),
                    new EmailValidator("ProfileEmailValidation")
                );
            this.resetPasswordForm = new UserEntrySet(username);
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            string usernameValue;
            // A missing username key and a null value both leave the entry as an empty string
            // rather than null.
            username.Value = parameters.Data.TryGetValue("username", out usernameValue) ? usernameValue ?? "" : "";
            base.InitFromBundle(parameters);
        }

        public ICommand GoResetPassword
        {
            get
            {
                // Each read of this property creates a new Command.
                return new Command(this.ResetPassword);
            }
        }

        private async void ResetPassword()
        {
            Literal errorMessages;
            if (!resetPasswordForm.Validate(out errorMessages))
            {
                this.ShowAlert(errorMessages);
            }
            else
            {
                // InvokeService's boolean decides success; on false this method does nothing more.
                if (await InvokeService(() => service.ResetPassword(Username.Value)))
                {
                    ShowViewModel<LoginViewModel>();
                    this.ShowAlert(new Literal("PasswordReset"));
                }
            }
        }
    }
}
