/*
 * Shows another player's profile statistics and lets the current user follow them, unfollow them,
 * cancel a pending request or unblock them. Init stores the user id and country from navigation,
 * and Start then loads data through UpdateStatistics. UpdateStatistics decides from the block and
 * privacy flags whether the social figures may be shown, copies them only in that case, and then
 * refreshes the action label and every command's can-execute state. The request button branches on
 * the connection status and calls the social cache service; after a successful call it pushes the
 * new status to GameStatsService. The unblock alert and the friend options dialog both reload the
 * statistics when the user confirms.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Navigation;

using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    /// <summary>
    /// View model with another player's stats and connection status
    /// </summary>
    [GoogleAnalytics("User statistics view")]
    [InternetConnectionRequired("NetForScores")]
    public class UserStatisticsViewModel : StatisticsViewModelBase
    {
        private readonly ICountryHandler countryHandler;
        /// <summary>
        /// Source of the follow, unfollow and unblock requests made by the action button and the
        /// unblock alert.
        /// </summary>
        private readonly ISocialCacheService socialService;
        /// <summary>
        /// Used only to build the 70x70 resized profile image URL.
        /// </summary>
        private readonly IDeviceUserManager deviceUserManager;

        public UserStatisticsViewModel(IGameStatsService gameStatsService, IAuthenticationContext authenticationContext,
            IOnlineChallengeProvider onlineChallengeProvider, IUserProfileStore userProfileStore, IDialogCallbackService dialogService,
            IProfilePictureService profilePictureService, ICountryHandler countryHandler, ISocialCacheService socialService, IDeviceUserManager deviceUserManager)
            : base(gameStatsService, authenticationContext, onlineChallengeProvider, userProfileStore, dialogService, profilePictureService, Literal.Empty, null)
        {
            this.countryHandler = countryHandler;
            this.socialService = socialService;
            this.deviceUserManager = deviceUserManager;

            // The commands exist before any statistics are loaded, so their can-execute checks
            // must tolerate an empty UserStatistics until Start finishes.
            requestActionCommand = new Command(requestAction, canExecuteRequestAction);
            friendOptionsOpenCommand = new Command(openFriendOptions);
            followersCommand = new Command(openFollowers, canOpenFollowers);
            followingCommand = new Command(openFollowing, canOpenFollowing);
            achievementsCommand = new Command(openAchievements, canViewAchievements);
            ratingCommand = new Command(openRatingGraph, canViewRatingGraph);

            // Registers bool-result handlers for the unblock alert and the friend options dialog,
            // the same methods later passed to ShowDialog.
            RegisterCallback<bool>(result => UnblockClosed(result));
            RegisterCallback<bool>(result => FriendOptionsDialogClosed(result));
        }

        public override bool SkipEvents
        {
            get { return true; }
        }

        private bool socialStatisticsAvailable;
        public override bool SocialStatisticsAvailable
        {
            get { return socialStatisticsAvailable; }
            // The setter raises a change notification on every assignment, even when the value is
            // unchanged, and UpdateStatistics assigns it on each load.
            set
            {
                socialStatisticsAvailable = value;
                RaisePropertyChanged(() => SocialStatisticsAvailable);
            }
        }

        public bool IsProfilePrivate
        {
            get
            {
                if (UserStatistics == null)
                    return false;

                // Private profiles count as locked only while neither side has us blocked out and
                // we are not yet following. For example, Private with ConnectionStatus
                // PrivateRequested and no reciprocal block gives true, while Private with Followed
                // gives false.
                return UserStatistics.Private &&
                       (UserStatistics.ReciprocatedStatus != UserConnectionStatus.Blocked) &&
                       (UserStatistics.ConnectionStatus == UserConnectionStatus.NotConnected ||
                        UserStatistics.ConnectionStatus == UserConnectionStatus.PrivateRequested);
            }
        }

        private string countryName;

        [ViewModelState]
        public string CountryName
        {
            get { return countryName; }
            set
            {
                countryName = value;
                RaisePropertyChanged(() => CountryName);
            }
        }

        private Command requestActionCommand;
        public ICommand RequestActionCommand
        {
            get { return requestActionCommand; }
        }

        private Command friendOptionsOpenCommand;
        public ICommand FriendOptionsOpenCommand
        {
            get { return friendOptionsOpenCommand; }
        }

        /// <summary>
        /// Only a confirmed dialog triggers a reload for the same UserId, so changes made inside
        /// the dialog show up on this screen.
        /// </summary>
        private async Task FriendOptionsDialogClosed(bool result)
        {
            if (result == false)
                return;

            await UpdateStatistics(UserId);
        }


        private Literal requestActionText;
        public Literal RequestActionText
        {
            get { return requestActionText; }
            set
            {
                requestActionText = value;
                RaisePropertyChanged(()=> RequestActionText);
            }
        }

        private void UpdateRequestAction()
        {
            // The label is cleared first, so a status that matches none of the branches below
            // leaves an empty label.
            RequestActionText = Literal.Empty;

            // The order of checks matters. If both sides have blocked each other, this test fails
            // because ConnectionStatus is Blocked, and the next branch shows our own unblock text.
            if (UserStatistics.ReciprocatedStatus == UserConnectionStatus.Blocked &&
                UserStatistics.ConnectionStatus != UserConnectionStatus.Blocked)
            { // Other has blocked the user - do nothing
                RequestActionText = new Literal("SocialBlockedStatus");
            }
            else if (UserStatistics.ConnectionStatus == UserConnectionStatus.Blocked)
            { // We have blocked them - show option to unblock
                RequestActionText = new Literal("ProfileStatusBlockedButton");
            }
            else if (UserStatistics.ConnectionStatus == UserConnectionStatus.Followed)
            { // We follow them - offer unfollow
                RequestActionText = new Literal("FollowerUnfollowPlayerButton");
            }
            else if (UserStatistics.ConnectionStatus == UserConnectionStatus.PrivateRequested)
            { // Pending request - cancel.
                RequestActionText = new Literal("SocialRequestStatus");
            }
            else if (UserStatistics.ConnectionStatus == UserConnectionStatus.NotConnected)
            { // Nothing really to communicate - allow the user to follow 
                RequestActionText = new Literal("SocialUnfollowedStatus");
            }

            // The command's can-execute depends on ConnectionStatus, so the button is re-evaluated
            // whenever the label changes.
            requestActionCommand.RaiseCanExecuteChanged();
        }


        public void Init(string userId, string country)
        {
            UserId = userId;
            // The country arrives as a ready display string from navigation and is stored as is.
            CountryName = country;
        }


        public override async void Start()
        {
            base.Start();
            // Runs after base.Start so that UserId, set by Init, is already in place when loading
            // begins.
            await UpdateStatistics(UserId);
        }


        #region Methods related to the buttons

        public override bool CanNavigateFollowers
        {
            // The flag starts false, so short-circuiting avoids reading UserStatistics before the
            // first load.
            get { return SocialStatisticsAvailable && this.UserStatistics.Followers > 0; }
        }

        public override bool CanNavigateFollowing
        {
            get { return SocialStatisticsAvailable && this.UserStatistics.Following > 0; }
        }

        #endregion

        #region Person statistics

        public override async Task<bool> UpdateStatistics(string userId, string eventId = null)
        {
            // When the base load fails, nothing on this screen is touched and false is passed up.
            if (!await base.UpdateStatistics(userId, eventId))  
                return false;

            this.UserImg = deviceUserManager.GetImageResizedUrl(this.UserStatistics.ImageUrl, 70, 70);
            // Social figures are hidden if either side blocked the other, or if the profile is
            // private and we do not follow it. For example, Private with Followed gives true, and
            // Private with NotConnected gives false.
            SocialStatisticsAvailable = !(UserStatistics.ConnectionStatus == UserConnectionStatus.Blocked 
                || UserStatistics.ReciprocatedStatus == UserConnectionStatus.Blocked || 
                   (UserStatistics.Private && UserStatistics.ConnectionStatus != UserConnectionStatus.Followed));

            DisplayName = UserStatistics.Name;
            // When the figures are hidden, the counters below keep whatever values they had
            // before.
            if (SocialStatisticsAvailable)
            { // Visible - we can give you everything!
                GamesPlayed = UserStatistics.GamesPlayed;
                TotalPoints = UserStatistics.TotalPoints;

                SetWinsTiesLosses(UserStatistics.GamesWon, UserStatistics.GamesDraw, UserStatistics.GamesLost);

                UpdateCategories(UserStatistics.CompetitionCategories);
                CalculateWinLose(this.UserStatistics);
                // N0 formats with group separators and no decimals in the current culture; a
                // rating of 12345 shows as "12,345" under en-US.
                Rating = this.UserStatistics.Rating.ToString("N0");
                NumberOfFollowers = UserStatistics.Followers.ToString("N0");
                NumberOfFollowing = UserStatistics.Following.ToString("N0");
            }

            // These refreshes come after SocialStatisticsAvailable is set, because every
            // can-execute check below reads it or the connection status.
            UpdateRequestAction();
            RaisePropertyChanged(()=>IsProfilePrivate);
            requestActionCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(()=>CanNavigateFollowers);
            RaisePropertyChanged(()=>CanNavigateFollowing);
            followingCommand.RaiseCanExecuteChanged();
            followersCommand.RaiseCanExecuteChanged();
            ratingCommand.RaiseCanExecuteChanged();
            achievementsCommand.RaiseCanExecuteChanged();

            return true;
        }
        
        #endregion
        

        private void openFollowers()
        {
                // Followers and following open the same screen and differ only in pageId.
                ShowViewModel<UserFriendsViewModel>(new
                { pageId = 2, userId = UserId, userName = UserStatistics.Name });
        }

        private bool canOpenFollowers()
        {
            return CanNavigateFollowers;
        }

        private void openFollowing()
        {
                // pageId 3 selects the following list, while 2 selects followers.
                ShowViewModel<UserFriendsViewModel>(new
                { pageId = 3, userId = UserId, userName = UserStatistics.Name });
        }

        private bool canOpenFollowing()
        {
            return CanNavigateFollowing;
        }

        private bool canExecuteRequestAction()
        {
            // The button is disabled while we have blocked them; unblocking from that state goes
            // through the friend options dialog instead.
            return UserStatistics != null && UserStatistics.ConnectionStatus != UserConnectionStatus.Blocked;
        }

        private async void requestAction()
        {
            // They have blocked us - offer to unblock
            if (UserStatistics.ReciprocatedStatus == UserConnectionStatus.Blocked)
            {
                // The alert title and text come from resources, and the button keys are passed as
                // names. A confirmed alert reaches UnblockClosed with true.
                ShowDialog<AlertViewModel, bool>(result => UnblockClosed(result),
                    AlertViewModel.CreateAlertBundle(
                    Resources.GetString("FollowerUnblockPlayerTitle"),
                    Resources.GetString("FollowerUnblockPlayerText"), true, 
                    "FollowerUnblockPlayerButton", 
                    "buttonCancel"));
                return;
            }

            // Blocked and any other status not listed fall through with no request made.
            switch (UserStatistics.ConnectionStatus)
            {
                case UserConnectionStatus.NotConnected:
                    // Success means a non-null result with StatusCode 0. Only then is the returned
                    // status stored through GameStatsService, but the label is recomputed in
                    // either case.
                    ConnectionStatusRequestResult resultRequest = await InvokeService(() => socialService.RequestFollow(UserId, null));
                    if (resultRequest != null && resultRequest.StatusCode == 0)
                    {
                        await GameStatsService.UpdateStatus(UserId, resultRequest.currentStatus);
                    }
                    UpdateRequestAction();
                    break;
                case UserConnectionStatus.PrivateRequested:
                    // A pending private request is withdrawn through the same Unfollow call that
                    // is used for followed players.
                    ConnectionStatusRequestResult resultUnfollow = await InvokeService(() => socialService.Unfollow(UserId));
                    if (resultUnfollow != null && resultUnfollow.StatusCode == 0)
                    {
                        await GameStatsService.UpdateStatus(UserId, resultUnfollow.currentStatus);
                    }
                    UpdateRequestAction();
                    break;
                case UserConnectionStatus.Followed:
                    // Unfollowing a followed player; the result variable name does not change what
                    // is called.
                    ConnectionStatusRequestResult resultUnblock = await InvokeService(() => socialService.Unfollow(UserId));
                    if (resultUnblock != null && resultUnblock.StatusCode == 0)
                    {
                        await GameStatsService.UpdateStatus(UserId, resultUnblock.currentStatus);
                    }
                    UpdateRequestAction();
                    break;
            }
        }

        private async void UnblockClosed(bool result)
        {
            if (result == false)
                return; // They elected to cancel - leave the block intact

            // The same success rule applies here: a non-null result with StatusCode 0. A
            // successful unblock reloads the full statistics, so visibility, counters and commands
            // all update.
            var unblockResult = await InvokeService(() => socialService.UnBlock(UserId));
            if (unblockResult != null && unblockResult.StatusCode == 0)
            {
                await UpdateStatistics(UserId);
            }
            // Runs even when the unblock call fails, so the label reflects the current
            // UserStatistics.
            UpdateRequestAction();
        }

        private void openFriendOptions()
        {
            // The dialog receives the reciprocated status and user id, and a true result reloads
            // this screen through FriendOptionsDialogClosed.
            ShowDialog<FriendOptionDialogViewModel, bool>
                    (result => FriendOptionsDialogClosed(result), new { reciprocatedStatus = UserStatistics.ReciprocatedStatus, userId = UserId });
        }

        private void openAchievements()
        {
            ShowViewModel<CompletedAchievementsListViewModel>(new
                { userId = UserId });
        }

        private bool canViewAchievements()
        {
            return SocialStatisticsAvailable;
        }

        private void openRatingGraph()
        {
            // The graph screen is handed the rating and DisplayName already loaded here, together
            // with the user id.
            var bundle = new RatingViewModelNavigationBundle
            {
                UserId = UserId, Rating = UserStatistics.Rating, UserName = DisplayName
            };
            ShowViewModel<UserRatingViewModel>(bundle);
        }

        private bool canViewRatingGraph()
        {
            // The rating graph and achievements follow the same visibility rule as the social
            // figures.
            return SocialStatisticsAvailable;
        }
    }
}
