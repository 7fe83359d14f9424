/*
 * Combines one LiveChallenge with a list of OnlineLiveChallenge entries built from promotional
 * events, and reports which entries the signed-in user has joined and whether a finished game can
 * be submitted. Update fills the list. It refreshes the LiveChallenge, fetches the events, clears
 * the list and then adds one OnlineLiveChallenge per event. Each entry wraps a fresh OnlineEvent
 * and shares this object's LiveChallenge, authentication context, event service and preferences
 * store. SubmitGame turns a game into a GameInfo through CreateGameInfo and sends it to the game
 * center. OnlineEvent is a view over a UserEvent that mostly returns defaults when no event is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class OnlineChallange : IOnlineChallenge
    {
        /// <summary>
        /// Starts empty and stays empty until Update runs. Each Update clears it and rebuilds it.
        /// </summary>
        public List<OnlineLiveChallenge> OnlineLiveChallenges { get; protected set; }
        public LiveChallenge LiveChallenge { get; protected set; }
        private IUserGameCenter gameCenter;
        private IPromotionalEventProvider eventProvider;
        private IAuthenticationContext authenticationContext;
        private EventService eventService;
        private IKeyValueStore userPreferences;

        public OnlineChallange(LiveChallenge liveChallenge, IUserGameCenter gameCenter, IPromotionalEventProvider eventProvider, IAuthenticationContext authenticationContext , EventService eventService, IKeyValueStore userPreferences)
        {
            OnlineLiveChallenges = new List<OnlineLiveChallenge>();
            LiveChallenge = liveChallenge;
            this.gameCenter = gameCenter;
            this.eventProvider = eventProvider;
            this.authenticationContext = authenticationContext;
            this.eventService = eventService;
            this.userPreferences = userPreferences;
            
        }

        public bool IsUserQualified { get; private set; }
        public bool SupportsBaseDifficultiesOnly { get; private set; }

        /// <summary>
        /// Reads only the LiveChallenge's qualification; the online events play no part here.
        /// </summary>
        public bool CanBeJoinedToLiveChallenge
        {
            get
            {
                return !LiveChallenge.IsUserQualified;
            }
        }

        /// <summary>
        /// Anonymous users get an empty sequence even when stored qualification flags exist.
        /// Otherwise this is a deferred filter, so enumerating it after a later Update sees the
        /// rebuilt list.
        /// </summary>
        public IEnumerable<OnlineLiveChallenge> JoinedLiveChallanges
        {
            get
            {
                if (authenticationContext.User == null) return Enumerable.Empty<OnlineLiveChallenge>();
                return OnlineLiveChallenges.Where(c => c.IsUserQualified);
            }
        }

        /// <summary>
        /// IsActive also needs a country code, which each entry gets only from an Update call that
        /// passed a non-null profile.
        /// </summary>
        public IEnumerable<OnlineLiveChallenge> JoinedActiveLiveChallanges
        {
            get
            {
                if (authenticationContext.User == null) return Enumerable.Empty<OnlineLiveChallenge>();
                return OnlineLiveChallenges.Where(c => c.IsUserQualified && c.IsActive);
            }
        }
        /// <summary>
        /// Each OnlineLiveChallenge.CanSubmitGame also falls back to the same LiveChallenge. The
        /// result is therefore true whenever the LiveChallenge allows a submission or any entry has
        /// a stored qualification.
        /// </summary>
        public bool CanSubmitGame
        {
            get
            {
                return OnlineLiveChallenges.Any(c => c.CanSubmitGame) || LiveChallenge.CanSubmitGame;
            }
        }

        public Type ViewModelType
        {
            get
            {
                return typeof(EventListViewModel);
            }
        }

        /// <summary>
        /// Converts a result into the numeric ResultType that is sent to the game center: Win 3,
        /// Draw 2, Lose 1. Any other ChessGameResult makes the lookup in CreateGameInfo throw
        /// KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<ChessGameResult, int> resultValueLookup = new Dictionary<ChessGameResult, int>()
        {
            {ChessGameResult.Win, 3},
            {ChessGameResult.Lose, 1},
            {ChessGameResult.Draw, 2},
        };

        /// <summary>
        /// Returns null unless the game center returned a result whose PointsTransactionResult is
        /// set, so callers must handle null.
        /// </summary>
        public async Task<PointTransactionResult> SubmitGame(string gameId, ChessGameResult result, ChessGameFacts gameFacts)
        {
            var gameInfo = CreateGameInfo(result, gameFacts, LiveChallenge);

            var reportPointsResults = await gameCenter.SubmitGame(gameId, gameInfo);

            return reportPointsResults != null && reportPointsResults.PointsTransactionResult != null ? reportPointsResults : null;
        }

        /// <summary>
        /// OnlyAnEventGame is set when the given LiveChallenge cannot take a submission. Level
        /// carries Difficulty.Years and Months carries Difficulty.TotalMonths, so both
        /// granularities are sent. TransactionType is always 1.
        /// </summary>
        public virtual GameInfo CreateGameInfo(ChessGameResult result, ChessGameFacts gameFacts, LiveChallenge liveChallenge)
        {
            return new GameInfo(true)
            {
                IsWhite = gameFacts.HumanColor == ChessPieceColor.White,
                Level = gameFacts.Difficulty.Years,
                Moves = gameFacts.NumberOfMovesMade,
                OnlyAnEventGame = !liveChallenge.CanSubmitGame,
                PGN = gameFacts.PGN,
                Evaluation = gameFacts.Evaluation,
                MeterWasUsed = gameFacts.MagnometerWasUsed,
                ResultType = resultValueLookup[result],
                TransactionType = 1,
                UndoCount = gameFacts.UndoCount,
                HintCount = gameFacts.HintCount,
                Months = gameFacts.Difficulty.TotalMonths
            };
        }

        /// <summary>
        /// The list is cleared only after GetEvents returns, so if fetching throws, the previous
        /// entries remain. A null profile still builds every entry, but each entry then has no
        /// country code and reports IsActive false.
        /// </summary>
        public async Task Update(UserProfile userProfile = null)
        {
            await LiveChallenge.Update();

            var promotionalEvents = await eventProvider.GetEvents(TimeSpan.FromMilliseconds(1));

            OnlineLiveChallenges.Clear();

            foreach (var userEvent in promotionalEvents)
            {
                var onlineEvent = new OnlineEvent();
                onlineEvent.Update(userEvent);

                var onlineLiveChallenge = new OnlineLiveChallenge(onlineEvent, LiveChallenge, authenticationContext, eventService, userPreferences);
                // Copies the event's participation into the preferences store, but only when a
                // profile is supplied.
                onlineLiveChallenge.Update(userProfile);

                OnlineLiveChallenges.Add(onlineLiveChallenge);
            }
        }
    }


    /// <summary>
    /// Call Update with a non-null event before reading Start, End, CountryCodes or EventType.
    /// Those members dereference the event directly, while the other members fall back to an empty
    /// string, 0, false or 100.
    /// </summary>
    public class OnlineEvent : IPromotionalEventSettings
    {
        public bool IsAvailable
        {
            get
            {
                return IsEventAvailable(userEvent);
            }
        }

        public string SiteUrl
        {
            get
            {
                return userEvent == null ? string.Empty : userEvent.Url;
            }
        }

        public bool IsAdsFree
        {
            get
            {
                return IsEventAdsFree(userEvent);
            }
        }

        public bool IsPurchaseFree
        {
            get
            {
                return IsEventPurchaseFree(userEvent);
            }
        }

        public string Id
        {
            get
            {
                return userEvent == null ? "" : userEvent.Id;
            }
        }

        /// <summary>
        /// The setter sets Participating to true whatever value is assigned, and does nothing when
        /// no event is set.
        /// </summary>
        public bool IsUserQualified
        {
            get
            {
                return userEvent != null && userEvent.Participating;
            }
            internal set
            {
                if (userEvent != null)
                    userEvent.Participating = true;
            }
        }

        UserEvent userEvent;
        public void Update(UserEvent userEvent)
        {
            this.userEvent = userEvent;
        }

        public bool IsAvailableIn(string countryCode)
        {
            return userEvent != null && userEvent.ValidCountry(countryCode);
        }

        public DateTime Start
        {
            get { return userEvent.Start; }
        }

        public DateTime End
        {
            get { return userEvent.End; }
        }

        public string CountryCodes
        {
            get { return userEvent.CountryCodes; }
        }

        public string Name
        {
            get { return userEvent == null ? string.Empty : userEvent.Name; }
        }

        public string TopText
        {
            get { return userEvent == null ? string.Empty : userEvent.TopText; }
        }

        public string BottomText
        {
            get { return userEvent == null ? string.Empty : userEvent.BottomText; }
        }

        public string Description
        {
            get { return userEvent == null ? string.Empty : userEvent.Description; }
        }

        public string ImageUrl
        {
            get { return userEvent == null ? string.Empty : userEvent.ImageUrl; }
        }

        public string Url
        {
            get { return userEvent == null ? string.Empty : userEvent.Url; }
        }

        public string UrlText
        {
            get { return userEvent == null ? string.Empty : userEvent.UrlText; }
        }

        public string RegisterText
        {
            get { return userEvent == null ? string.Empty : userEvent.RegisterText; }
        }
        public int EventCategory
        {
            get
            {
                return userEvent == null ? 0 : userEvent.EventCategory;
            }
        }

        public int EventType
        {
            get
            {
                return userEvent.EventType ?? 0;
            }
        }

        public int HighScoreListSize
        {
            get
            {
                // Defaults to 100 when there is no event or the event leaves the size unset.
                return (userEvent == null || userEvent.HighScoreListSize == null) ? 100 : userEvent.HighScoreListSize.Value;
            }
        }

        public string RegisteredText
        {
            get { return userEvent == null ? string.Empty : userEvent.RegisteredText; }
        }


        /// <summary>
        /// The check uses strict comparisons against UtcNow. For example, with Start at 10:00 and
        /// End at 12:00 UTC, 11:00 gives true, but exactly 10:00 or 12:00 gives false.
        /// </summary>
        public static bool IsEventAvailable(UserEvent userEvent)
        {
            return userEvent != null && userEvent.End > DateTime.UtcNow && userEvent.Start < DateTime.UtcNow;
        }

        /// <summary>
        /// A missing event counts as ads-free. IsEventPurchaseFree treats a missing event the same
        /// way.
        /// </summary>
        public static bool IsEventAdsFree(UserEvent userEvent)
        {
            return userEvent == null || !userEvent.AllowAds;
        }

        public static bool IsEventPurchaseFree(UserEvent userEvent)
        {
            return userEvent == null || !userEvent.AllowPurchase;
        }

    }


}
