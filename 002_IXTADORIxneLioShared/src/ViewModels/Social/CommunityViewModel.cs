/*
 * Builds a community screen out of two child view models, a personal statistics tab and a
 * high-scores list, which share this view model's progress indicator and are exposed through
 * SubViewModels. It passes itself to the statistics tab as its IStatisticsHost. After a login
 * there, that tab reloads its statistics and then calls UserSignedIn, which starts the high-scores
 * list. Start also refreshes the notification bell.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Notification;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    [InternetConnectionRequired("NetForSocial")]
    public class CommunityViewModel : BaseViewModel, IStatisticsHost
    {
        private readonly MyStatisticsViewModel statistivsViewModel;
        private readonly HighScoresListViewModel highScores;
        private readonly ISocialCacheService socialCacheService;
        private readonly IGameStatsService gameStatsService;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        private readonly IBellViewModel bellViewModel;

        public IBellViewModel BellViewModel { get { return bellViewModel; } }
        public List<BaseViewModel> SubViewModels { get; protected set; }

        public CommunityViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, ISocialCacheService socialCacheService, IGameStatsService gameStatsService, IOnlineChallengeProvider onlineChallengeProvider, IProfilePictureService profilePictureService, IUserProfileStore userProfileStore, IHighScoresService highScoresService, IBellViewModel bellViewModel)
            : base(dialogService, authenticationContext)
        {
            this.socialCacheService = socialCacheService;
            this.gameStatsService = gameStatsService;
            this.onlineChallengeProvider = onlineChallengeProvider;
            this.bellViewModel = bellViewModel;

            // If Progress is not a ProgressIndicator, the cast yields null and the statistics tab
            // keeps its own progress indicator.
            statistivsViewModel = new MyStatisticsViewModel(gameStatsService, authenticationContext, onlineChallengeProvider, userProfileStore, dialogService, profilePictureService, new Literal("CommunityProfileTab"), Progress as ProgressIndicator, this);
            highScores = new HighScoresListViewModel(highScoresService, dialogService, authenticationContext, progress, onlineChallengeProvider);
            // Consumers get the children in this order: statistics first, then high scores.
            SubViewModels = new List<BaseViewModel> { statistivsViewModel, highScores };
        }

        public override void Start()
        {
            base.Start();
            BellViewModel.RefreshNotifications();
        }

        /// <summary>
        /// Called back by the statistics tab once a login has finished and its statistics have been
        /// reloaded.
        /// </summary>
        public void UserSignedIn()
        {
            highScores.Start();
            // Raised explicitly so a bound view re-reads JoinViewVisible after the user signs in.
            highScores.RaisePropertyChanged(() => highScores.JoinViewVisible);
        }
    }
}
