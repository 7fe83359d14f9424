/*
 * Drives a sign-in dialog that offers email and password, Facebook, Twitter or Google login,
 * anonymous use, registration and joining a live challenge. Each exit path closes the dialog with
 * a LoginDialogResult: AsAuthenticatedUser after a login, AsAnonymousUser, or Cancel on back
 * navigation. A login runs through InvokeService as an awaited chain: the service login, then
 * sign-in on the authentication context, then a profile fetch, then a save to the profile store.
 * The registration and live-challenge dialogs report back a UserRegistrationResult, and a
 * logged-in result closes this dialog as authenticated.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services;
using System.Windows.Input;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Sign in")]
    public class LoginViewModel : BaseDialogViewModel<LoginDialogResult>
    {
        public event EventHandler LoginCompleted;

        private readonly UserEntry username;
        private readonly UserEntry password;
        private ICommand forgotPassword;
        private readonly ICommand asAnonymousCommand;
        private readonly ICommand goJoinLiveChallenge;

        /// <summary>
        /// Groups both entries so that a single Validate call checks them together and yields one
        /// error Literal to show.
        /// </summary>
        private readonly UserEntrySet loginForm;

        private readonly ILoginAndRegistrationService service;
        private readonly IAuthenticationContext authenticationContext;
        private readonly IUserProfileStore userProfileStore;

        public LoginViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            ILoginAndRegistrationService service, IUserProfileStore userProfileStore)
            : base(dialogService, authenticationContext)
        {
            this.service = service;
            this.authenticationContext = authenticationContext;
            this.userProfileStore = userProfileStore;

            this.username = new UserEntry(new RequiredValidator("MissingEmail"));
            this.password = new UserEntry(new RequiredValidator("MissingPassword"));
            this.loginForm = new UserEntrySet(this.username, this.password);

            // These commands are built once, so bindings always get the same instance, while the
            // login and Register properties build a new Command on every get.
            this.forgotPassword = new Command(this.ForgotPasswordAction);
            this.asAnonymousCommand = new Command(this.AsAnonymousAction);
            this.goJoinLiveChallenge = new Command(this.JoinLiveChallenge);

            // Both callbacks take UserRegistrationResult: UserRegistered accepts any value with
            // the LoggedIn flag set, while OnJoinLiveChallengeClosed needs the value to equal
            // LoggedIn exactly.
            RegisterCallback<UserRegistrationResult>(r => this.UserRegistered(r));
            RegisterCallback<UserRegistrationResult>(r => this.OnJoinLiveChallengeClosed(r));
        }

        public UserEntry Username { get { return this.username; } }

        public UserEntry Password { get { return this.password; } }

        public ICommand LoginWithBasicAccount { get { return new Command(() => this.LoginWithUsernameAndPassword()); } }

        public ICommand LoginWithFacebook { get { return new Command(() => this.LoginWithThirdPartyProvider(LoginProvider.Facebook)); } }

        public ICommand LoginWithTwitter { get { return new Command(() => this.LoginWithThirdPartyProvider(LoginProvider.Twitter)); } }

        /// <summary>
        /// Opens the registration dialog and sends its result to UserRegistered.
        /// </summary>
        public ICommand Register { get { return new Command(() => { ShowDialog<RegisterViewModel, UserRegistrationResult>(r => this.UserRegistered(r)); }); } }

        public ICommand LoginWithGoogle { get { return new Command(() => this.LoginWithThirdPartyProvider(LoginProvider.Google)); } }

        public ICommand ForgotPassword { get { return this.forgotPassword; } }

        public ICommand AsAnonymous { get { return this.asAnonymousCommand; } }

        public ICommand GoJoinLiveChallenge
        { 
            get 
            { 
                return this.goJoinLiveChallenge;
            } 
        }

        /// <summary>
        /// Uses an exact equality test, so a value that combines LoggedIn with other flags leaves
        /// the dialog open here.
        /// </summary>
        protected void OnJoinLiveChallengeClosed(UserRegistrationResult result)
        {
            if (result == UserRegistrationResult.LoggedIn)
            {
                this.CloseDialog(LoginDialogResult.AsAuthenticatedUser);
            }
        }

		public override void OnGoBack()
		{
			this.CloseDialog(IXTADOR.IxneLio.Shared.ViewModels.LoginDialogResult.Cancel);
		}

        /// <summary>
        /// A failed validation shows its alert and returns before any service call. Otherwise the
        /// dialog closes only when InvokeService yields a non-null response.
        /// </summary>
        private async void LoginWithUsernameAndPassword() 
        {
            Literal validationError;

            if (!this.loginForm.Validate(out validationError))
            {
                this.ShowAlert(validationError);
                return;
            }

            var response = await this.InvokeService(
                () =>
                {
                    return this.LoginWithUsernameAndPasswordInternal();
                },
                false);

            if (response != null)
            {
                this.CloseDialog(IXTADOR.IxneLio.Shared.ViewModels.LoginDialogResult.AsAuthenticatedUser);
            }
        }

        /// <summary>
        /// The dialog closes first, and then a newly created user gets an alert that includes the
        /// nickname from the fetched profile.
        /// </summary>
        public async void LoginWithThirdPartyProvider(LoginProvider loginProvider)
        {
            var response = await this.InvokeService(() =>
            {
                return this.LoginWithThirdPartyProviderInternal(loginProvider);
            },
            false);

            if (response != null)
            {
                this.CloseDialog(IXTADOR.IxneLio.Shared.ViewModels.LoginDialogResult.AsAuthenticatedUser);

                if (response.IsNewUser)
                {
                    this.ShowAlert(new Literal("RegistrationThirdparty", response.UserProfile.Nickname));
                }
            }
        }

        private void UserRegistered(UserRegistrationResult result)
        {
            // HasFlag lets LoggedIn count even when it is combined with other flags.
            if (result.HasFlag(UserRegistrationResult.LoggedIn))
            {
                this.CloseDialog(IXTADOR.IxneLio.Shared.ViewModels.LoginDialogResult.AsAuthenticatedUser);
            }
        }

        private void ForgotPasswordAction()
        {
            // Passes the text typed so far as the username navigation parameter.
            this.ShowViewModel<ForgotPasswordViewModel>(new
            {
                username = this.Username.Value
            });
        }

        private void AsAnonymousAction()
        {
            this.CloseDialog(LoginDialogResult.AsAnonymousUser);
        }

        private void JoinLiveChallenge()
        {
            // The bundle carries closeDialogOnComplete as the string "True", since bool.ToString
            // capitalises. The dialog's result goes to OnJoinLiveChallengeClosed.
            this.ShowDialog<JoinLiveChallengeViewModel, UserRegistrationResult>(r => this.OnJoinLiveChallengeClosed(r), new MvxBundle(new Dictionary<string, string>
            {
                { "closeDialogOnComplete", true.ToString() }
            }));
        }

        /// <summary>
        /// Each step is awaited in order: login yields an identity, sign-in uses it, and the
        /// profile is fetched and saved before returning. An exception at any step skips the steps
        /// after it.
        /// </summary>
        private async Task<LoginResult> LoginWithUsernameAndPasswordInternal()
        {
            var userIdentity = await this.service.Login(this.Username.Value, this.Password.Value);

            await this.authenticationContext.SignIn(userIdentity);

            LoginResult loginResult = await this.service.GetProfile(userIdentity);

            await this.userProfileStore.Save(loginResult.UserProfile);

            return loginResult;
        }

        private async Task<ThirdPartyProviderLoginResult> LoginWithThirdPartyProviderInternal(
            LoginProvider loginProvider)
        {
            var result = await this.service.Login(loginProvider);

            // A null result from the provider login skips sign-in and the save, and is returned as
            // null so the caller keeps the dialog open.
            if (result != null)
            {
                await this.authenticationContext.SignIn(result.UserIdentity);

                var loginResult = await this.service.GetProfile(result.UserIdentity);
                // Copies the fetched profile into the provider result so the caller can read the
                // nickname.
                result.UserProfile = loginResult.UserProfile;

                await this.userProfileStore.Save(result.UserProfile);
            }

            return result;
        }
    }
}
