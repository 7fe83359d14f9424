/*
 * Backs a user statistics screen: it loads a user's game stats through the stats service and
 * exposes them as change-notifying properties for binding. The constructor and UpdateStatistics
 * reset the fields to placeholder values, then fetch fresh data. UpdateCategories turns
 * competition rankings into rows: fixed difficulty ids 101–104 fill four named slots, and ids of
 * 200 or more become live-challenge rows, but only when the user has joined a matching active
 * challenge. Derived classes decide when social data and follower navigation are available. Win,
 * draw and loss values are stored as floats so they can hold fractions of games played.
 */
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
    /// <summary>
    /// Abstract base for statistics screens. Subclasses must supply SkipEvents,
    /// SocialStatisticsAvailable and the two follower navigation flags, which decide whether the
    /// commands can run.
    /// </summary>
    [InternetConnectionRequired("NetForScores")]
    [GoogleAnalytics("Statistics view")]
    public abstract class StatisticsViewModelBase : BaseViewModel, IItemRefreshViewModel
    {
        /// <summary>
        /// Protected so derived classes can create or replace these commands. The public ICommand
        /// properties read the field each time, so they return whatever instance is stored at that
        /// moment.
        /// </summary>
        protected Command followersCommand;
        protected Command followingCommand;
        protected Command achievementsCommand;
        protected Command ratingCommand;

        private UserGameStats _userStatistics;
        private string _displayName;
        private string _userImg;

        /// <summary>
        /// Services injected through the constructor; OnlineChallengeProvider is read whenever a
        /// competition id of 200 or more is handled.
        /// </summary>
        protected readonly IGameStatsService GameStatsService;
        protected readonly IAuthenticationContext AuthenticationContext;
        protected readonly IUserProfileStore UserProfileStore;
        protected readonly IProfilePictureService ProfilePictureService;
        protected readonly IOnlineChallengeProvider OnlineChallengeProvider;

        public abstract bool SkipEvents { get; }
        public abstract bool SocialStatisticsAvailable { get; set; }

        [ViewModelState]
        public string UserId { get; protected set; }

        public ICommand FollowersCommand => followersCommand;
        public ICommand FollowingCommand => followingCommand;
        public ICommand AchievementsCommand => achievementsCommand;
        public ICommand RatingCommand => ratingCommand;

        public UserGameStats UserStatistics
        {
            get { return _userStatistics; }
            set
            {
                _userStatistics = value;
                RaisePropertyChanged(() => UserStatistics);
            }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                _displayName = value;
                RaisePropertyChanged(() => DisplayName);
            }
        }

        public string UserImg
        {
            get { return _userImg; }
            set
            {
                _userImg = value;
                RaisePropertyChanged(() => UserImg);
            }
        }

        public abstract bool CanNavigateFollowers { get; }
        public abstract bool CanNavigateFollowing { get; }

        /// <summary>
        /// A new Literal is built on every read; subclasses can override the header.
        /// </summary>
        public virtual Literal LiveChallengeHeader
        {
            get { return new Literal("CurrentLiveChallenge", "2017-2018"); }
        }

        /// <summary>
        /// The dialog service and authentication context go to the base view model; the remaining
        /// services are kept here for the derived classes to use.
        /// </summary>
        protected StatisticsViewModelBase(IGameStatsService gameStatsService,
                                          IAuthenticationContext authenticationContext,
                                          IOnlineChallengeProvider onlineChallengeProvider,
                                          IUserProfileStore userProfileStore,
                                          IDialogCallbackService dialogService,
                                          IProfilePictureService profilePictureService,
                                          Literal title,
                                          ProgressIndicator progressIndicator) : base(dialogService, authenticationContext)
        {
            OnlineChallengeProvider = onlineChallengeProvider;
            this.AuthenticationContext = authenticationContext;
            this.GameStatsService = gameStatsService;
            UserProfileStore = userProfileStore;
            ProfilePictureService = profilePictureService;

            // A null indicator keeps whatever progress instance the base class already holds.
            if (progressIndicator != null)
            {
                progress = progressIndicator;
            }

            // A caller that passes Literal.Empty gets the generic "Statistics" title.
            Title = title == Literal.Empty ? new Literal("Statistics") : title;

            // Both follower commands open FriendsViewModel with the same parameters except pageId:
            // 2 for followers, 3 for following. UserId and DisplayName are read when the command
            // runs, not when it is built.
            followersCommand = new Command(() => ShowViewModel<FriendsViewModel>(new { pageId = 2, userId = UserId, userName = DisplayName }), () => CanNavigateFollowers);
            followingCommand = new Command(() => ShowViewModel<FriendsViewModel>(new { pageId = 3, userId = UserId, userName = DisplayName }), () => CanNavigateFollowing);
            // UserStatistics.Rating is read at execution time, so this command expects statistics
            // to be loaded before SocialStatisticsAvailable lets it run.
            ratingCommand = new Command(() => ShowViewModel<MyRatingViewModel>(new RatingViewModelNavigationBundle
            {
                UserId = UserId,
                Rating = UserStatistics.Rating
            }), () => SocialStatisticsAvailable);

            // UserStatistics is still null here, so this always resets to placeholders and clears
            // DisplayName.
            FillClearStatistics(null);
        }

        /// <summary>
        /// Returns false only when a non-empty userId was queried and the service returned null;
        /// the previous UserStatistics is then kept. An empty or null userId returns true without
        /// any fetch.
        /// </summary>
        public virtual async Task<bool> UpdateStatistics(string userId, string eventId = null)
        {
            // Runs before the fetch so placeholders show while it is pending, but only if no
            // statistics were loaded before.
            FillClearStatistics(userId);
            if (!userId.IsNullOrEmpty())
            {
                var userStatistics = await InvokeService(() => GameStatsService.GetUserGameStats(userId, eventId), false);
                if (userStatistics != null)
                {
                    UserStatistics = userStatistics;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Does nothing once UserStatistics has a value, so later calls keep the loaded numbers on
        /// screen. DisplayName is blanked only when no userId is given.
        /// </summary>
        protected virtual void FillClearStatistics(string userId)
        {
            if (UserStatistics == null)
            {
                // Equal thirds act as the neutral split when there is no data; CalculateWinLose
                // falls back to the same value.
                GamesWon = GamesLost = GamesDraw = 0.333f;
                GamesPlayed = 0;
                TotalPoints = 0;
                CreatEmptyCompetitionList();
                SetWinsTiesLosses(0, 0, 0);
                Rating = "-";
                NumberOfFollowers = "-";
                NumberOfFollowing = "-";
                if (userId.IsNullOrEmpty())
                {
                    DisplayName = "";
                }
            }
        }

        /// <summary>
        /// Fills the four difficulty slots with zero-point rows. Ids 101–104 are below 200, so
        /// neither SetCompetition nor GetDificulties consults the challenge provider here.
        /// </summary>
        public void CreatEmptyCompetitionList()
        {
            for (var i = 101; i <= 104; i++)
            {
                HighScoreListItem categoryChallange = new HighScoreListItem()
                {
                    Value = i,
                    Title = GetDificulties(i),
                    SubTitle = null,
                    Points = string.Format("{0} {1}", 0, Resources.GetString("PointsShort")),
                    RowType = HighScoreRowType.Statistics
                };
                SetCompetition(categoryChallange);
            }
        }

        /// <summary>
        /// Starts a new online challenge list on every call and raises a single notification at the
        /// end. Rows for ids 101–104 replace the named slots, but slots missing from categories
        /// keep their earlier rows.
        /// </summary>
        public void UpdateCategories(List<CompetitionRanking> categories)
        {
            // Assigned to the field, not the property, so bindings are notified only once, after
            // the loop.
            _onlineChallanges = new List<HighScoreListItem>();
            foreach (CompetitionRanking competitionCategory in categories)
            {
                string subTitle = null;
                // A live-challenge ranking with no matching joined active challenge is skipped and
                // produces no row.
                if (IsCompetition(competitionCategory, CompetitionEnum.OnlineLiveChallenge))
                {
                    var challanges = OnlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges;
                    subTitle = competitionCategory.RankingNumber != 0 ? string.Format(Resources.GetString("RankedNo"), competitionCategory.RankingNumber) : null;

                    var challange = challanges.Where(c => c.Event.EventCategory.Equals(competitionCategory.Id));

                    if (!challange.Any()) continue;
                    var eventLive = challange.FirstOrDefault();

                    // Example: with a list size of 10, rank 7 shows the top-10 text, rank 25 shows
                    // "ranked 25", and rank 0 shows no subtitle.
                    if (competitionCategory.RankingNumber <= eventLive.Event.HighScoreListSize && competitionCategory.RankingNumber > 0)
                    {
                        subTitle = string.Format(Resources.GetString("LiveEventsTop"), eventLive.Event.HighScoreListSize);
                    }
                    else if (competitionCategory.RankingNumber == 0)
                    {
                        subTitle = null;
                    }
                    else
                    {
                        subTitle = string.Format(Resources.GetString("RankedNo"), competitionCategory.RankingNumber);
                    }
                }

                // TotalPoints uses "N0", which formats without decimals and with culture group
                // separators, e.g. 12345 becomes "12,345" under en-US, followed by the short
                // points label.
                HighScoreListItem categoryChallange = new HighScoreListItem()
                {
                    Value = competitionCategory.Id,
                    Title = GetDificulties(competitionCategory.Id),
                    SubTitle = subTitle,
                    Points = string.Format("{0} {1}", competitionCategory.TotalPoints.ToString("N0"), Resources.GetString("PointsShort")),
                    RowType = HighScoreRowType.Statistics
                };
                SetCompetition(categoryChallange);
            }
            RaisePropertyChanged(() => OnlineChallanges);
        }

        /// <summary>
        /// Ids of 200 or more are appended to OnlineChallanges only if a joined active challenge
        /// has that event category. Lower ids go to their difficulty slot, and any unlisted id
        /// below 200 overwrites Begginer.
        /// </summary>
        private void SetCompetition(HighScoreListItem highScore)
        {
            // OnlineChallanges must already be a list before this branch is reached;
            // UpdateCategories creates it first.
            if (highScore.Value >= 200)
            {
                var challanges = OnlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges;
                if (challanges.Any(c => c.Event.EventCategory.Equals(highScore.Value)))
                {
                    OnlineChallanges.Add(highScore);
                }
            }
            else
            {
                switch (highScore.Value)
                {
                    case 101:
                        Begginer = highScore;
                        break;

                    case 102:
                        Intermediate = highScore;
                        break;

                    case 103:
                        Advanced = highScore;
                        break;

                    case 104:
                        Expert = highScore;
                        break;

                    default:
                        Begginer = highScore;
                        break;
                }
            }
        }

        /// <summary>
        /// Treats every id at or above the numeric value of the given enum member as that kind of
        /// competition.
        /// </summary>
        private bool IsCompetition(CompetitionRanking competitionCategory, CompetitionEnum competitionType)
        {
            return Convert.ToInt32(competitionCategory.Id) >= (int)competitionType;
        }

        /// <summary>
        /// Returns the joined event's name for a matched id of 200 or more. Otherwise it maps
        /// 101–104 to DifficultyExplained0–3, and any other id, including an unmatched id of 200 or
        /// more, to DifficultyExplained0.
        /// </summary>
        private string GetDificulties(int id)
        {
            string competitionType = Resources.GetString("DifficultyExplained0");

            if (id >= 200 && OnlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges.Any(c => c.Event.EventCategory.Equals(id)))
            {
                return OnlineChallengeProvider.CurrentChallenge.JoinedActiveLiveChallanges.FirstOrDefault(c => c.Event.EventCategory.Equals(id)).Event.Name;
            }

            switch (id)
            {
                case 101:
                    competitionType = Resources.GetString("DifficultyExplained0");
                    break;

                case 102:
                    competitionType = Resources.GetString("DifficultyExplained1");
                    break;

                case 103:
                    competitionType = Resources.GetString("DifficultyExplained2");
                    break;

                case 104:
                    competitionType = Resources.GetString("DifficultyExplained3");
                    break;

                default:
                    competitionType = Resources.GetString("DifficultyExplained0");
                    break;
            }
            return competitionType;
        }

        /// <summary>
        /// The guard checks this view model's GamesPlayed, so set that property before calling.
        /// Example: 6 won, 2 drawn and 2 lost of 10 played gives 0.6, 0.2 and 0.2.
        /// </summary>
        public void CalculateWinLose(UserGameStats userGameStats)
        {
            if (userGameStats != null && GamesPlayed > 0)
            {
                GamesWon = (float)userGameStats.GamesWon / (float)userGameStats.GamesPlayed;
                GamesDraw = (float)userGameStats.GamesDraw / (float)userGameStats.GamesPlayed;
                GamesLost = (float)userGameStats.GamesLost / (float)userGameStats.GamesPlayed;
            }
            else
            {
                GamesWon = GamesLost = GamesDraw = 0.333f;
            }
        }

        /// <summary>
        /// Each property is assigned its own backing field, so values do not change; the effect is
        /// to raise change notifications for all four.
        /// </summary>
        public void UpdateWinLoseDraw()
        {
            GamesPlayed = _gamesPlayed;
            GamesWon = _wins;
            GamesLost = _losses;
            GamesDraw = _ties;
        }

        /// <summary>
        /// Rating and the follower counts start as "-" and are reset to "-" by FillClearStatistics.
        /// </summary>
        private string rating = "-";
        public string Rating
        {
            get { return rating; }
            set
            {
                rating = value;
                RaisePropertyChanged(() => Rating);
            }
        }

        private string numberOfFollowers = "-";
        public string NumberOfFollowers
        {
            get { return numberOfFollowers; }
            set
            {
                numberOfFollowers = value;
                RaisePropertyChanged(() => NumberOfFollowers);
            }
        }

        private string numberOfFollowing = "-";
        public string NumberOfFollowing
        {
            get { return numberOfFollowing; }
            set
            {
                numberOfFollowing = value;
                RaisePropertyChanged(() => NumberOfFollowing);
            }
        }

        /// <summary>
        /// Holds either a fraction of games played or a value set directly by a subclass, depending
        /// on which path last wrote it.
        /// </summary>
        private float _wins;
        public float GamesWon
        {
            get { return _wins; }
            set
            {
                _wins = value;
                RaisePropertyChanged(() => GamesWon);
            }
        }

        private float _ties;
        public float GamesDraw
        {
            get { return _ties; }
            set
            {
                _ties = value;
                RaisePropertyChanged(() => GamesDraw);
            }
        }

        private float _losses;
        public float GamesLost
        {
            get { return _losses; }
            set
            {
                _losses = value;
                RaisePropertyChanged(() => GamesLost);
            }
        }

        private int _gamesPlayed;
        public int GamesPlayed
        {
            get { return _gamesPlayed; }
            set
            {
                _gamesPlayed = value;
                RaisePropertyChanged(() => GamesPlayed);
            }
        }

        private int _totalPoints;
        public int TotalPoints
        {
            get { return _totalPoints; }
            set
            {
                _totalPoints = value;
                RaisePropertyChanged(() => TotalPoints);
            }
        }

        private HighScoreListItem _begginer;
        public HighScoreListItem Begginer
        {
            get { return _begginer; }
            set
            {
                _begginer = value;
                RaisePropertyChanged(() => Begginer);
            }
        }

        private HighScoreListItem _intermediate;
        public HighScoreListItem Intermediate
        {
            get { return _intermediate; }
            set
            {
                _intermediate = value;
                RaisePropertyChanged(() => Intermediate);
            }
        }

        private HighScoreListItem _advanced;
        public HighScoreListItem Advanced
        {
            get { return _advanced; }
            set
            {
                _advanced = value;
                RaisePropertyChanged(() => Advanced);
            }
        }

        private HighScoreListItem _expert;
        public HighScoreListItem Expert
        {
            get { return _expert; }
            set
            {
                _expert = value;
                RaisePropertyChanged(() => Expert);
            }
        }

        /// <summary>
        /// Null until UpdateCategories runs; CreatEmptyCompetitionList never touches it.
        /// </summary>
        private IList<HighScoreListItem> _onlineChallanges;
        public IList<HighScoreListItem> OnlineChallanges
        {
            get { return _onlineChallanges; }
            set
            {
                _onlineChallanges = value;
                RaisePropertyChanged(() => OnlineChallanges);
            }
        }

        protected ICommand archiveItemClick;
        public ICommand ArchiveItemClick => archiveItemClick;

        /// <summary>
        /// Arguments fill the localized format in the order won, draw, lost. The property has a
        /// private setter, so the notification is raised here.
        /// </summary>
        public void SetWinsTiesLosses(int won, int draw, int lost)
        {
            WinsTiesLossesTotal = string.Format(Resources.GetString("WinsTiesLosses"), won, draw, lost);
            RaisePropertyChanged(() => WinsTiesLossesTotal);
        }

        public string WinsTiesLossesTotal { get; private set; }

        /// <summary>
        /// Raises notifications for the three outcome values without changing them, so bound views
        /// read them again.
        /// </summary>
        public void EnsureUI()
        {
            RaisePropertyChanged(() => GamesLost);
            RaisePropertyChanged(() => GamesWon);
            RaisePropertyChanged(() => GamesDraw);
        }
    }
}
