/*
 * Drives the front page: it exposes commands that record an analytics event and then open another
 * view or dialog, and a login title that depends on whether a user is signed in. Start refreshes
 * promotional events and notifications, then runs the consent wizard before the social wizard.
 * Play asks anonymous users to log in only while the stored preference says to ask; choosing
 * anonymous stores a skip. The constructor builds both wizards and the challenge button,
 * subscribes to challenge changes, and, for a Google or Twitter user without an email, shows an
 * expiry dialog after a short delay.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Services.Notification;
using IXTADOR.IxneLio.Shared.Services.SocialsWizard;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.GDPR;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials;
using Cirrious.CrossCore.WeakSubscription;
using Cirrious.MvvmCross.ViewModels;
using System.Collections.Generic;


namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Frontpage")]
    public class HomeViewModel : BaseViewModel
    {
        /// <summary>
        /// A hack in milliseconds.
        /// </summary>
        private const int hackInMS = 50;
        /// <summary>
        /// Backing field for ChallangesAvailable, written only by UpdateEventInfo.
        /// </summary>
        private bool challangesAvailable;
        private readonly JoinOnlineChallengeButtonViewModel joinChallengeButton;

        private readonly ICommand playMeCommand;
        private readonly IAuthenticationContext authenticationContext;
        private readonly ApplicationInformation appInformation;
        private readonly IUserProfileStore userProfileStore;
        private readonly IDataStorage dataStorage;
        private readonly IPromotionalEventProvider eventProvider;
        private readonly IAnalyticsService analyticsService;   
        /// <summary>
        /// Assigned at the end of the constructor; Start and UserHasLoggedIn call
        /// RefreshNotifications on it.
        /// </summary>
        private IBellViewModel bellViewModel;
        /// <summary>
        /// Both wizards share the dialog service and authentication context passed to the
        /// constructor, and each must be started before StartWizards runs them.
        /// </summary>
        private readonly SocialWizardViewModel socialWizardViewModel;
        private readonly GDPRWizardViewModel gdprWizardViewModel;


        public bool ChallangesAvailable
        {
            get
            {
                return this.challangesAvailable;
            }
            set
            {
                // The change is raised on every set, even when the value is unchanged.
                this.challangesAvailable = value;
                this.RaisePropertyChanged(() => this.ChallangesAvailable);
            }
        }

        public IBellViewModel BellViewModel
        {
            get { return this.bellViewModel; }
        }

        public override async void Start()
        {
            base.Start();
            // Runs before the bell refresh and the wizard start. Each of these is also triggered
            // elsewhere: events by challenge changes, the bell and the wizard by login.
            this.UpdateEventInfo();
            this.BellViewModel.RefreshNotifications();
            this.socialWizardViewModel.Start();
            this.gdprWizardViewModel.Start();
            this.StartWizards();

        }

        /// <summary>
        /// The consent dialogs come first and the social wizard after them, so that only one
        /// dialog is up at a time.
        /// </summary>
        private void StartWizards()
        {
            // This callback refreshes the login title because consent handling can change the
            // signed-in user, then rebuilds the social queue before starting it.
            this.gdprWizardViewModel.HandleGDPRSignedIn(() =>
            {
                this.RaisePropertyChanged(() => this.OpenLoginTitle);
                // Declining the terms signs the user out, which drops the privacy step.
                this.socialWizardViewModel.RefreshWizardQueue();
                this.socialWizardViewModel.StartWizardAsync();
            });
            // An empty consent queue means the callback above never runs, so the social wizard
            // starts here. With one pending consent step, it starts only from the callback.
            if (!this.gdprWizardViewModel.WizardQueue.Any())
                this.socialWizardViewModel.StartWizardAsync();
        }

        public Literal OpenLoginTitle
        {
            get
            {
                // GetUserName prefers the profile nickname and falls back to the account display
                // name.
                if (this.authenticationContext.User != null)
                {
                    return new Literal("_WelcomeUser", GetUserName());
                }
                return new Literal("Login");
            }
        }

        public JoinOnlineChallengeButtonViewModel JoinChallengeButton
        {
            get { return this.joinChallengeButton; }
        }

        public ICommand OpenLogin
        {
            get
            {
                // Each read of this getter builds a new Command. An anonymous user gets the login
                // dialog, whose result goes to UserHasLoggedIn; a signed-in user goes to the
                // profile view.
                return new Command(() =>
                {
                    if (this.authenticationContext.User == null)
                    {
                        this.ShowDialog<LoginViewModel, LoginDialogResult>(
                            result => this.UserHasLoggedIn(result));
                        return;
                    }
                    this.ShowViewModel<UserProfileViewModel>();
                });
            }
        }

        public ICommand OpenSettings
        {
            get
            {
                return new Command(() =>
                {
                    // The event is recorded before navigation, so it is sent even if the view
                    // fails to open.
                    this.analyticsService.TrackEvent("Button clicked: Settings", "Settings", "Triggered on: Front page");
                    this.ShowViewModel(typeof(SettingsViewModel));
                });
            }
        }

        public ICommand GoTrainingsList
        {
            get
            {
                return new Command(() =>
                {
                    this.analyticsService.TrackEvent("Button clicked: Train with me", "Train with me", "Triggered on: Front page");
                    this.ShowViewModel(typeof(TrainingsListViewModel));
                });
            }
        }

        public ICommand OpenStore
        {
            get
            {
                return new Command(() =>
                {
                    this.analyticsService.TrackEvent("Button clicked: Shop", "Shop", "Triggered on: Front page");
                    // The shop result goes to ShopClosed, which takes no action.
                    this.ShowDialog<ShopDialogViewModel, bool>(result => this.ShopClosed(result));
                });
            }
        }

        private void ShopClosed(bool result)
        {
        }

        public ICommand PlayMe
        {
            get
            {
                // Unlike the other commands, this returns the single instance created in the
                // constructor.
                return this.playMeCommand;
            }
        }

        public ICommand OpenCommunityView
        {
            get
            {
                return new Command(() =>
                {
                    this.analyticsService.TrackEvent("Button clicked: Community", "Community", "Triggered on: Front page");
                    this.ShowViewModel<Social.CommunityViewModel>();
                });
            }
        }

        public string VersionNumber
        {
            // The text reads "ver. " followed by the application version only when diagnostic info
            // is enabled; otherwise it is an empty string, so the label shows nothing.
            get { return configuration.Environment.ShowDiagnosticInfo ? string.Format("ver. {0}", this.appInformation.Version) : string.Empty; }
        }

        public HomeViewModel(IAuthenticationContext authenticationContext,
                             IDialogCallbackService dialogService,
                             IOnlineChallengeProvider onlineChallengeProvider,
                             ApplicationInformation info,
                             IUserProfileStore userProfileStore,
                             IDataStorage dataStorage,
                             IPromotionalEventProvider eventProvider,
                             IAnalyticsService analyticsService,
                             IBellViewModel bellViewModel,
                             IUserSettingsService userSettings,
                             ISocialMediaWizardState socialMediaState,
                             IGDPRSettingsStore gdprStore) : base(dialogService, authenticationContext)
        {
            RegisterCallback<bool>(r => this.OnScoresViewModel(r));

            this.authenticationContext = authenticationContext;
            this.appInformation = info;
            this.userProfileStore = userProfileStore;
            this.dataStorage = dataStorage;
            this.eventProvider = eventProvider;
            this.analyticsService = analyticsService;
            this.socialWizardViewModel = new SocialWizardViewModel(dialogService, authenticationContext, userSettings, socialMediaState);
            this.gdprWizardViewModel = new GDPRWizardViewModel(dialogService, authenticationContext, gdprStore);
            // The button receives the challenge that is current at construction time.
            this.joinChallengeButton = new JoinOnlineChallengeButtonViewModel(dialogService,
                                                                              onlineChallengeProvider.CurrentChallenge,
                                                                              OnlineChallengePlacement.Home,
                authenticationContext);


            this.playMeCommand = new Command(this.Play);
            this.RegisterCallback<LoginDialogResult>(c => this.UserHasLoggedIn(c));
            this.RegisterCallback<LoginDialogResult>(c => this.LoginViewClosed(c));
            this.RegisterCallback<bool>(c => this.ShopClosed(c));
            // Each change of CurrentChallenge re-runs UpdateEventInfo. The subscription is weak,
            // so the provider does not keep this view model alive.
            onlineChallengeProvider.WeakSubscribe(() => onlineChallengeProvider.CurrentChallenge, (e, args) => this.UpdateEventInfo());
            this.bellViewModel = bellViewModel;

            // The check runs once, at construction, against the stored profile and the current
            // user.
            if(IsGoogleTwitterUserExpired())
            {
                ShowGoogleTwitterExpireDialog();
            }
            
        }

        /// <summary>
        /// Returns true only for a signed-in user whose login type string is the Twitter or Google
        /// one and whose profile email is null, empty or whitespace. A Google user with an empty
        /// email gives true; an anonymous user gives false whatever the profile holds.
        /// </summary>
        private bool IsGoogleTwitterUserExpired()
        {
            UserProfile userProfile = this.userProfileStore.Get();
            if (authenticationContext.User != null)
            {
                if (authenticationContext.User.CurrentLoginType == "LoginTypeTwitter" || authenticationContext.User.CurrentLoginType == "LoginTypeGoogle")
                {
                    if (String.IsNullOrWhiteSpace(userProfile.Email))
                    {
                        return true;
                    }
                }
            }
            return false;

        }
        private void ShowGoogleTwitterExpireDialog()
        {
            RegisterCallback<bool>(r => this.DialogClosed(r));
            // The dialog is opened from a continuation that runs after the hackInMS delay, not
            // directly from the constructor.
            Task.Delay(hackInMS).ContinueWith(arg =>
            {
                // Title and message are localized through Literal; the button entries are passed
                // as keys.
                Dictionary<String, String> paramDict = new Dictionary<string, string>
                {
                    { "title", new Literal("LoginExpireTutorialTitle").ToString() },
                    { "message", new Literal("LoginExpireTutorialText").ToString() },
                    { "showCancel", "true" },
                    { "cancelButtonText", "buttonClose" },
                    { "okButtonText", "CommunityTutorialButton04" },
                    { "iconImageEnabledKey", "true" },
                };

                // The bool result goes to DialogClosed, where true opens the user profile.
                this.ShowDialog<UndoAlertViewModel, bool>(r => this.DialogClosed(r), new MvxBundle(paramDict));

            });
        }

        private void OnScoresViewModel(bool result)
        {
        }

        private SignInOnPlay SignInOnPlay
        {
            get
            {
                // The preference is read from and written to storage under the key
                // "SignInBeforePlay" on every access; no copy is kept in this class.
                return this.dataStorage.GetStoredObject<SignInOnPlay>("SignInBeforePlay");
            }
            set
            {
                this.dataStorage.UpdateStoredObject("SignInBeforePlay", value);
            }
        }

        private void Play()
        {
            this.analyticsService.TrackEvent("Button clicked: Play me", "Play me", "Triggered on: Front page");
            // The login prompt appears only when no user is signed in and the preference is
            // JustAsk. Any other combination opens the game directly.
            if (this.authenticationContext.User == null && (this.SignInOnPlay == SignInOnPlay.JustAsk))
            {
                this.ShowDialog<LoginViewModel, LoginDialogResult>(result => this.LoginViewClosed(result));
                return;
            }
            this.ShowViewModel<PlayMeViewModel>();
        }

        private void UpdateEventInfo()
        {
            // The event query runs inside InvokeService as async work.
            this.InvokeService(
                async () =>
                {
                    // ChallangesAvailable becomes true if any event ends later than the current
                    // UTC time. An empty event list gives false.
                    var events = await this.eventProvider.GetEvents(TimeSpan.Zero);
                    this.ChallangesAvailable = events.Any(e => e.End > DateTime.UtcNow);
                });
        }


        private void LoginViewClosed(LoginDialogResult result)
        {
            // Choosing anonymous stores Skip, so the next Play opens the game without asking.
            if (result == LoginDialogResult.AsAnonymousUser)
            {
                this.SignInOnPlay = SignInOnPlay.Skip;
            }
            // The game opens whatever the login result was.
            this.ShowViewModel<PlayMeViewModel>();
        }

        public override void Dispose()
        {
            // The challenge button is disposed before the base class is.
            this.joinChallengeButton.Dispose();
            base.Dispose();
        }

        private string GetUserName()
        {
            var userProfile = this.userProfileStore.Get();
            // Called only from OpenLoginTitle after checking that User is not null, so DisplayName
            // is read from a signed-in user.
            if (string.IsNullOrWhiteSpace(userProfile.Nickname))
            {
                return this.authenticationContext.User.DisplayName;
            }
            return userProfile.Nickname;

        }

        public ICommand AboutMe
        {
            get
            {
                return new Command(() =>
                {
                    this.analyticsService.TrackEvent("Button clicked: About me", "About me", "Triggered on: Front page");
                    this.ShowViewModel(typeof(AboutMeViewModel));
                });
            }
        }

        private void UserHasLoggedIn(LoginDialogResult value)
        {
            // After login, this refreshes the title and notifications, rebuilds the social queue,
            // then reruns StartWizards so consent steps come first again.
            this.RaisePropertyChanged(() => this.OpenLoginTitle);
            this.BellViewModel.RefreshNotifications();
            socialWizardViewModel.RefreshWizardQueue();
            StartWizards();
        }


        private void DialogClosed(bool result)
        {
            // Only a true result, the OK button, opens the profile, and it does so after the same
            // short delay.
            if (result)
            {
                Task.Delay(hackInMS).ContinueWith(arg =>
                {
                    this.ShowViewModel<UserProfileViewModel>();
                });
            }
        }
    }
}
