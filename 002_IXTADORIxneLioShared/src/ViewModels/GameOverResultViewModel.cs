/*
 * Runs the end-of-game screen: header and summary text, the points banner and earned energy, then
 * navigation to the screen for the result. Init stores the navigation parameters, copies
 * PointsContent into the banner, builds a GameOverResult snapshot and raises change for all
 * properties; ReloadFromBundle rebuilds that snapshot after state restore. Continue shows the
 * first earned achievement once, and that dialog's close callback calls HandleGameResult.
 * HandleGameResult closes this screen and opens the win, lose or draw view. The banner command
 * opens the join dialog or the community screen, and a login result from that dialog changes the
 * banner text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Services.Achievements;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameOverResultViewModel : BaseViewModel
    {
        private readonly ICommand _continueCommand;
        private readonly ICommand _bannerClickCommand;
        private readonly ILevelStore levelStore;
        private readonly IOnlineChallengeProvider _onlineChallengeProvider;
        private readonly IDataStorage _dataStorage;
        private readonly IAnalyticsService analyticsService;

        /// <summary>
        /// Most properties read this, so they throw until Init sets it; ReloadFromBundle also reads
        /// it right after the base call.
        /// </summary>
        [ViewModelState(typeof(GameViewModelParametersViewStateConverter))]
        public GameResultViewModelParameters GameResultParameters { get; set; }

        [ViewModelState]
        public string BannerContent { get; set; }

        public ICommand Continue
        {
            get { return _continueCommand; }
        }

        /// <summary>
        /// Returns the banner command built in the constructor.
        /// </summary>
        public ICommand EarnedPointsText
        {
            get { return _bannerClickCommand; }
        }

        public int EarnedEnergy
        {
            get {  return GameResultParameters.ManaEarned; }
        }

        public Literal EarnedPoints
        {
            get
            {
                // Example: Points 0 gives "BannerNoPoints"; Points 120 gives the "Points" literal
                // with 120.
                return GameResultParameters.Points != 0 ? new Literal("Points", GameResultParameters.Points) : new Literal("BannerNoPoints");
            }
        }

        private GameOverResult _gameOverResult;
        public GameOverResult GameOverResult
        {
            get { return _gameOverResult; }
        }

        private readonly IAuthenticationContext _authenticationContext;

        public bool PointsVisible
        {
            // Points are shown only while a user is signed in.
            get { return _authenticationContext.User != null; }
        }

        public int GamePerformance
        {
            get { return GameResultParameters.GamePerformance; }
        }

        public string BannerTitle
        {
            get { return GameResultParameters.TitleString; }
        }

        public Literal Header
        {
            get
            {
                return ChessGameResultText(true);
            }
        }

        public Literal Summary
        {
            get
            {
                return ChessGameResultText(false);
            }
        }

        /// <summary>
        /// Maps result and performance to one of nine resource keys: below 2 gives suffix 01,
        /// exactly 2 gives 02, above 2 gives 03. Example: Draw with performance 3 gives
        /// "GameOverDrawTitle03" for the header and "GameOverDrawText03" for the summary. It reads
        /// the GameOverResult snapshot, so Init or ReloadFromBundle must have run first.
        /// </summary>
        private Literal ChessGameResultText(bool getHeader = false)
        {
            switch (GameOverResult.GameResult)
            {
                case ChessGameResult.Win:

                    if (GameOverResult.GamePerformance < 2)
                        return getHeader ? new Literal("GameOverWinTitle01") : new Literal("GameOverWinText01");

                    if (GameOverResult.GamePerformance == 2)
                        return getHeader ? new Literal("GameOverWinTitle02") : new Literal("GameOverWinText02");
                   
                    return getHeader ? new Literal("GameOverWinTitle03") : new Literal("GameOverWinText03");

                case ChessGameResult.Draw:

                    if (GameOverResult.GamePerformance < 2)
                        return getHeader ? new Literal("GameOverDrawTitle01") : new Literal("GameOverDrawText01");

                    if (GameOverResult.GamePerformance == 2)
                        return getHeader ? new Literal("GameOverDrawTitle02") : new Literal("GameOverDrawText02");

                    return getHeader ? new Literal("GameOverDrawTitle03") : new Literal("GameOverDrawText03");

                case ChessGameResult.Lose:

                    if (GameOverResult.GamePerformance < 2)
                        return getHeader ? new Literal("GameOverLoseTitle01") : new Literal("GameOverLoseText01");

                    if (GameOverResult.GamePerformance == 2)
                        return getHeader ? new Literal("GameOverLoseTitle02") : new Literal("GameOverLoseText02");

                    return getHeader ? new Literal("GameOverLoseTitle03") : new Literal("GameOverLoseText03");
            }

            // Reached only for a result value outside Win, Draw and Lose.
            throw new ArgumentOutOfRangeException(string.Format("ChessGameResult {0} unknown", GameOverResult.GameResult));
        }

        public Literal Reward { get { return new Literal("GameOverReward"); } }

        public GameOverResultViewModel(IDialogCallbackService dialogService, ILevelStore levelStore, IOnlineChallengeProvider onlineChallengeProvider, IAuthenticationContext authenticationContext, IDataStorage dataStorage, IAnalyticsService analyticsService)
            : base(dialogService, authenticationContext)
        {
            this.levelStore = levelStore;
            _authenticationContext = authenticationContext;
            _onlineChallengeProvider = onlineChallengeProvider;
            _dataStorage = dataStorage;
            this.analyticsService = analyticsService;
            // These registrations route dialog results by type to the same handlers that are
            // passed to ShowDialog below.
            RegisterCallback<UserRegistrationResult>(r => OnJoinLiveChallengeClosed(r));
            RegisterCallback<bool>(r => AchievementClosed(r));
            _continueCommand = new Command(() =>
                {
                    // After the first press has shown the achievement dialog, later presses go
                    // straight to HandleGameResult. Only the first achievement is shown, and a
                    // signed-in User is needed here to get its Id.
                    if (!achievementShown&&GameResultParameters.GameOutcome.Achievements != null && GameResultParameters.GameOutcome.Achievements.Any())
                    {
                        achievementShown = true;
                        ShowDialog<MyNewAchievementDetailsViewModel, bool>(r => AchievementClosed(r), new
                        {
                            userId = authenticationContext.User.Id,
                            serializedAchievement = AchievementSerializer.Serialize(GameResultParameters.GameOutcome.Achievements.FirstOrDefault())
                        });
                    }
                    else
                        HandleGameResult();
                });
            _bannerClickCommand = new Command(() =>
                {
                    // string.Empty + true yields "True", so the join dialog gets
                    // closeDialogOnComplete set to "True".
                    if (_onlineChallengeProvider.CurrentChallenge.CanBeJoinedToLiveChallenge)
                        this.ShowDialog<JoinLiveChallengeViewModel, UserRegistrationResult>(r => OnJoinLiveChallengeClosed(r), new MvxBundle(new Dictionary<string, string> { {"closeDialogOnComplete", string.Empty + true}}));
                    else
                        this.ShowViewModel<CommunityViewModel>();
                });
        }

        private void HandleGameResult()
        {
            // This screen is closed first, then the result screen is opened.
            Close(this);

            var gameOutcome = GameResultParameters.GameOutcome;

            // Navigation follows the outcome's own Result, while Header and Summary follow
            // GameResultParameters.GameResult.
            switch (GameResultParameters.GameOutcome.Result)
            {
                case ChessGameResult.Win:
                    // Win and Draw take the age in months from the outcome's Difficulty, while
                    // Lose copies RallaraAgeInMonths from the incoming parameters.
                    ShowViewModel<WinViewModel>(new GameResultViewModelParameters(ChessGameResult.Win, gameOutcome) {RallaraAgeInMonths = gameOutcome.Difficulty.TotalMonths, GameId = GameResultParameters.GameId});
                    break;
                case ChessGameResult.Lose:
                    ShowLoseViewModel();
                    break;
                case ChessGameResult.Draw:
                    ShowViewModel<DrawViewModel>(new GameResultViewModelParameters(ChessGameResult.Draw, gameOutcome) { RallaraAgeInMonths = gameOutcome.Difficulty.TotalMonths, GameId = GameResultParameters.GameId });
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Set once and never cleared, so each instance shows the achievement dialog at most once.
        /// </summary>
        private bool achievementShown;

        private void AchievementClosed(bool result)
        {
            HandleGameResult();
        }

        private void OnJoinLiveChallengeClosed(UserRegistrationResult result)
        {
            // Only LoggedIn changes the banner; any other result leaves it as it was.
            // BannerContent raises no notification of its own, hence the explicit
            // RaisePropertyChanged.
            if (result == UserRegistrationResult.LoggedIn)
            {
                BannerContent = Resources.GetString("HaveJoined");
                RaisePropertyChanged(() => BannerContent);
            }
        }
        /// <summary>
        /// This overload does nothing; setup happens in the overload that takes parameters.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// GameOverResult is rebuilt before RaiseAllPropertiesChanged, so bindings that read Header
        /// or Summary during that notification see the new result.
        /// </summary>
        public async void Init(GameResultViewModelParameters parameters)
        {
            GameResultParameters = parameters;
            // Without PointsContent, BannerContent keeps whatever value it already had.
            if (parameters.GameOutcome != null && parameters.GameOutcome.PointsContent != null)
            {
                BannerContent = parameters.GameOutcome.PointsContent.ToString();
            }

            _gameOverResult = new GameOverResult { GamePerformance = parameters.GamePerformance, GameResult = parameters.GameResult };

            RaiseAllPropertiesChanged();
        }

        private void ShowLoseViewModel()
        {
            ShowViewModel<LoseViewModel>(new GameResultViewModelParameters(ChessGameResult.Lose, GameResultParameters.GameOutcome) { RallaraAgeInMonths = GameResultParameters.RallaraAgeInMonths, GameId = GameResultParameters.GameId });
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
            // _gameOverResult is a plain field and is not part of the saved state, so it is
            // rebuilt from the restored GameResultParameters.
            _gameOverResult = new GameOverResult { GamePerformance = GameResultParameters.GamePerformance, GameResult = GameResultParameters.GameResult};
        }
    }
}
