using System.Linq;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Page of one live event, found by its id among the current challenge's live events.
    /// </summary>
    public class KingOfChessViewModel : BaseViewModel
    {
        private readonly IOnlineChallengeProvider challengeProvider;

        public KingOfChessViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IOnlineChallengeProvider challengeProvider)
            : base(dialogService, authenticationContext)
        {
            this.challengeProvider = challengeProvider;
            RegisterCallback<LoginRequestResult>(r => this.LoginRequestClosed(r));
            RegisterCallback<LoginDialogResult>(r => this.UserHasLoggedIn(r));
            RegisterCallback<UserRegistrationResult>(r => this.UserRegistered(r));
        }

        public OnlineEvent LiveEvent { get; private set; }

        /// <summary>
        /// Whether the event still asks the player to pick a time; no event data says so.
        /// </summary>
        public bool NeedsPicker { get; private set; }

        public bool IsUserOptedIn
        {
            get { return LiveEvent.IsUserQualified; }
        }

        /// <summary>
        /// Joining is offered while the event runs and the player has not joined it yet.
        /// </summary>
        public bool CanOptIn
        {
            get { return LiveEvent.IsAvailable && !IsUserOptedIn; }
        }

        /// <summary>
        /// Joins the event; a guest is asked to log in or register first.
        /// </summary>
        public ICommand OptIn
        {
            get { return new Command(this.Join); }
        }

        private async void Join()
        {
            if (AuthenticationContext.User == null)
            {
                this.ShowDialog<LoginRequestDialogViewModel, LoginRequestResult>(r => this.LoginRequestClosed(r));
                return;
            }

            // Looked up at the tap, since signing in rebuilds the provider's events.
            var challenge = challengeProvider.CurrentChallenge.OnlineLiveChallenges.First(c => c.Event.Id == LiveEvent.Id);
            LiveEvent = challenge.Event;

            await InvokeService(() => challenge.Join());

            RaisePropertyChanged(() => LiveEvent);
            RaisePropertyChanged(() => IsUserOptedIn);
            RaisePropertyChanged(() => CanOptIn);
        }

        private void LoginRequestClosed(LoginRequestResult result)
        {
            if (result == LoginRequestResult.Login)
                this.ShowDialog<LoginViewModel, LoginDialogResult>(r => this.UserHasLoggedIn(r));
            else
                this.ShowDialog<RegisterViewModel, UserRegistrationResult>(r => this.UserRegistered(r));
        }

        /// <summary>
        /// Nothing follows the login or registration; the player taps join again.
        /// </summary>
        private void UserHasLoggedIn(LoginDialogResult result)
        {
        }

        private void UserRegistered(UserRegistrationResult result)
        {
        }

        public void Init(string liveEventKey)
        {
            LiveEvent = challengeProvider.CurrentChallenge.OnlineLiveChallenges.Select(c => c.Event).FirstOrDefault(e => e.Id == liveEventKey);
        }
    }
}
