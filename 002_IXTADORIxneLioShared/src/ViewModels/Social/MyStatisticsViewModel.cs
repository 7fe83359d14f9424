/*
 * Shows the current player's statistics: the base class loads UserStatistics, and UpdateStatistics
 * copies it into display properties, the archived-challenge list, the rating and the follower
 * counts. The navigation commands can run only while SocialStatisticsAvailable holds, meaning
 * statistics are loaded and a user is signed in. A login, whether from the profile command or a
 * registered LoginDialogResult callback, goes through UserHasLoggedIn. That method refreshes the
 * command states, reloads the statistics and then tells the host. ArchivedMyStatisticsViewModel
 * reuses all of this for one archived live challenge: Init stores the event from navigation, and
 * Start loads the statistics for it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;


namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    [InternetConnectionRequired("NetForScores")]
    [GoogleAnalytics("My statistics view")]
    public class MyStatisticsViewModel : StatisticsViewModelBase
    {
        /// <summary>
        /// May be null, as in the archived subclass; it is checked before use.
        /// </summary>
        private readonly IStatisticsHost statisticsHost;
        private ICommand profileCommand;
        private readonly Literal editProfileText;
        private readonly Literal loginText;

        public ICommand ProfileCommand { get { return profileCommand; } }
        public Literal AccountActionText
        {
            get
            {
                if (AuthenticationContext.User == null)
                    return loginText;
                return editProfileText;
            }
        }

        public override bool SkipEvents
        {
            get { return false; }
        }
        /// <summary>
        /// The setter ignores assignments, because the value is always derived from the loaded
        /// statistics and the login state.
        /// </summary>
        public override bool SocialStatisticsAvailable
        {
            get { return UserStatistics != null && AuthenticationContext.User != null; }
            set { }
        }

        public MyStatisticsViewModel(IGameStatsService gameStatsService,
                                     IAuthenticationContext authenticationContext,
                                     IOnlineChallengeProvider onlineChallengeProvider,
                                     IUserProfileStore userProfileStore,
                                     IDialogCallbackService dialogService,
                                     IProfilePictureService profilePictureService,
                                     Literal title, ProgressIndicator progressIndicator,
                                     IStatisticsHost statisticsHost)
            : base(gameStatsService, authenticationContext, onlineChallengeProvider, userProfileStore, dialogService, profilePictureService, title, progressIndicator)
        {
            editProfileText = new Literal("EditProfile");
            loginText = new Literal("LogInRegisterFree");

            this.statisticsHost = statisticsHost;

            // Registers the same handler that the profile command passes to ShowDialog.
            RegisterCallback<LoginDialogResult>(res => UserHasLoggedIn(res));


            // The archived subclass passes null here and keeps the base indicator.
            if (progressIndicator != null)
                progress = progressIndicator;

            // Literal.Empty means the default "Statistics" title; the archived subclass then
            // replaces it with PreviousScores.
            Title = title == Literal.Empty ? new Literal("Statistics") : title;


            // Set to an empty string when nobody is signed in; UserHasLoggedIn recomputes it.
            UserId = AuthenticationContext.User == null ? string.Empty : AuthenticationContext.User.Id;
            // Only live-challenge rows navigate; the header row inserted by the ArchiveEvents
            // setter, and any other row type, do nothing.
            archiveItemClick = new Command<HighScoreListItem>(item =>
                                                                  {
                                                                      if (item.RowType == HighScoreRowType.LiveChallange)
                                                                          ShowViewModel<ArchivedMyStatisticsViewModel>(new { eventId = item.Id, eventName = item.Title });
                                                                  });
            profileCommand =
                new Command(() =>
                                {
                                    if (AuthenticationContext.User == null)
                                        ShowDialog<LoginViewModel, LoginDialogResult>(e => UserHasLoggedIn(e));
                                    else
                                        ShowViewModel<UserProfileViewModel>();
                                });
            achievementsCommand = new Command(() => ShowViewModel<AchievementsListViewModel>(new { userId = UserId }),
                                              () => SocialStatisticsAvailable);
            // The action dereferences UserStatistics, and the canExecute check requires it to be
            // loaded and a user to be signed in.
            ratingCommand = new Command(() => ShowViewModel<MyRatingViewModel>(new RatingViewModelNavigationBundle { UserId = UserId, Rating = UserStatistics.Rating, UserName = DisplayName }),
                                        () => SocialStatisticsAvailable);

            // The page depends on the count: with 5 followers pageId is 2, with 0 followers it
            // falls back to 1. The following command below uses 3 in the same way.
            followersCommand = new Command(() => ShowViewModel<FriendsViewModel>(new { pageId = UserStatistics.Followers > 0 ? 2 : 1, userId = UserId, userName = DisplayName }),
                                           () => CanNavigateFollowers);
            followingCommand = new Command(() => ShowViewModel<FriendsViewModel>(new { pageId = UserStatistics.Following > 0 ? 3 : 1, userId = UserId, userName = DisplayName }),
                                           () => CanNavigateFollowing);
        }

        /// <summary>
        /// The order matters. Command states and UserId are refreshed first, so UpdateStatistics
        /// loads the new user rather than the empty id. The host is told only after the statistics
        /// have loaded.
        /// </summary>
        private async Task UserHasLoggedIn(LoginDialogResult value)
        {
            followersCommand.RaiseCanExecuteChanged();
            followingCommand.RaiseCanExecuteChanged();
            ratingCommand.RaiseCanExecuteChanged();
            achievementsCommand.RaiseCanExecuteChanged();
            UserId = AuthenticationContext.User != null ? AuthenticationContext.User.Id : string.Empty;
            RaiseAllPropertiesChanged();
            await UpdateStatistics(UserId);
            if (statisticsHost != null)
                statisticsHost.UserSignedIn();
        }

        /// <summary>
        /// The community binds this tab the first time it is shown; a player already signed in
        /// gets the statistics loaded then, as after a login.
        /// </summary>
        public override async Task BindAsync()
        {
            await base.BindAsync();
            await UpdateStatistics(UserId);
        }

        /// <summary>
        /// Both navigation guards follow SocialStatisticsAvailable.
        /// </summary>
        public override bool CanNavigateFollowers
        {
            get { return SocialStatisticsAvailable; }
        }
        public override bool CanNavigateFollowing
        {
            get { return SocialStatisticsAvailable; }
        }

        public override async Task<bool> UpdateStatistics(string userId, string eventId = null)
        {
            await base.UpdateStatistics(userId, eventId);

            // If the base class loaded nothing, no display properties are touched, but the method
            // still reports true.
            if (UserStatistics == null)
                return true;
            // The nickname comes from the local profile store, not from the statistics.
            var user = UserProfileStore.Get();

            UserImg = ProfilePictureService.GetImageUrl();

            DisplayName = user.Nickname;
            GamesPlayed = UserStatistics.GamesPlayed;
            TotalPoints = UserStatistics.TotalPoints;
            SetWinsTiesLosses(UserStatistics.GamesWon, UserStatistics.GamesDraw, UserStatistics.GamesLost);
            UpdateCategories(UserStatistics.CompetitionCategories);
            CalculateWinLose(UserStatistics);

            // Each archived challenge becomes a list row, using the localized short points label.
            var events = UserStatistics.ArchivedChallenges.Select(e => e.ToHighScoreListItem(Resources.GetString("PointsShort"))).ToList();
            // Going through the setter adds the header row.
            ArchiveEvents = new ObservableCollection<HighScoreListItem>(events);

            // "N0" formats without decimals but with group separators, e.g. 12345 becomes "12,345"
            // in an en-US culture.
            Rating = UserStatistics.Rating.ToString("N0");
            NumberOfFollowers = UserStatistics.Followers.ToString("N0");
            NumberOfFollowing = UserStatistics.Following.ToString("N0");

            // Availability changes and CanExecuteChanged are raised on the main thread, so bound
            // controls and command states update there.
            InvokeOnMainThread(() =>
                                   {
                                       RaisePropertyChanged(() => SocialStatisticsAvailable);
                                       RaisePropertyChanged(() => CanNavigateFollowers);
                                       RaisePropertyChanged(() => CanNavigateFollowing);
                                       followingCommand.RaiseCanExecuteChanged();
                                       followersCommand.RaiseCanExecuteChanged();
                                       ratingCommand.RaiseCanExecuteChanged();
                                       achievementsCommand.RaiseCanExecuteChanged();
                                   });

            return true;
        }

        private ObservableCollection<HighScoreListItem> _archiveEvents;

        public ObservableCollection<HighScoreListItem> ArchiveEvents
        {
            get { return _archiveEvents; }
            // The assigned collection itself is modified: a non-empty one gets a header row
            // inserted at index 0, while an empty or null one is stored unchanged.
            set
            {
                _archiveEvents = value;
                if (_archiveEvents != null && _archiveEvents.Any())
                {
                    var item = new HighScoreListItem { Id = "", Title = Resources.GetString("ArchivedChallenges"), RowType = HighScoreRowType.Header };
                    _archiveEvents.Insert(0, item);
                }
                RaisePropertyChanged(() => ArchiveEvents);
            }
        }


        /// <summary>
        /// A signed-out player sees the "GetYourProfile" prompt as the display name; a signed-in
        /// player sees their stored nickname.
        /// </summary>
        protected override void FillClearStatistics(string userId)
        {
            base.FillClearStatistics(userId);

            if (AuthenticationContext.User == null)
            {
                DisplayName = Resources.GetString("GetYourProfile");
                return;
            }
            DisplayName = UserProfileStore.Get().Nickname;
        }
    }

    [InternetConnectionRequired("NetForScores")]
    [GoogleAnalytics("Archive statistics view")]
    public class ArchivedMyStatisticsViewModel : MyStatisticsViewModel
    {
        /// <summary>
        /// Passed as the event id to UpdateStatistics in Start.
        /// </summary>
        [ViewModelState]
        public string EventId { get; protected set; }

        private string challangeName;

        public string ChallangeName
        {
            get { return challangeName; }
            set { challangeName = value; RaisePropertyChanged(() => ChallangeName); }
        }

        /// <summary>
        /// Passes an empty title, no progress indicator and no host, so this view never calls
        /// UserSignedIn on a host.
        /// </summary>
        public ArchivedMyStatisticsViewModel(IGameStatsService gameStatsService, IAuthenticationContext authenticationContext, IOnlineChallengeProvider onlineChallengeProvider, IUserProfileStore userProfileStore, IDialogCallbackService dialogService, IProfilePictureService profilePictureService)
            : base(gameStatsService, authenticationContext, onlineChallengeProvider, userProfileStore, dialogService, profilePictureService, Literal.Empty, null, null)
        {
            Title = new Literal("PreviousScores");
        }

        /// <summary>
        /// Loads statistics for the current user, or an empty id when signed out, limited to
        /// EventId. That id must have been set by Init before Start runs.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await UpdateStatistics(AuthenticationContext.User != null ? AuthenticationContext.User.Id : string.Empty,
                EventId);
        }


        /// <summary>
        /// Receives the eventId and eventName values that archiveItemClick sends when it navigates
        /// here.
        /// </summary>
        public async void Init(string eventId, string eventName)
        {
            EventId = eventId;
            ChallangeName = eventName;
        }
    }
}
