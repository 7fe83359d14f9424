/*
 * Drives the chess game screen by wrapping the game held by the game context and turning its
 * events into bindable prompts, speech-bubble text, captured-piece lists and a game outcome. The
 * constructor builds a magnometer and a mana banner, subscribes weakly to them and to the
 * context's move, capture and game-end events, and registers the callbacks that the game options,
 * underpromotion and shop dialogs report back through. When a game ends, the handler records
 * analytics, may compute earned mana, sets the outcome and usually submits the game to the current
 * online challenge before updating the outcome with the returned points. ContinueToResults is
 * enabled only once an outcome exists, and it closes this screen and opens the results screen.
 * Properties marked ViewModelState go through the state bundle, and the PGN and crowns are copied
 * from the live game just before saving so that later code can work without a game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore.WeakSubscription;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Achievements;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.ViewModelStateConverters;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew;
using Cirrious.CrossCore.Core;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Chess;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Diagnostics.CodeAnalysis;
using Galvozo.Games.Chess.Shared.GameLogic;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Dispose only detaches PromotionMove, the one event attached with a plain += handler; every
    /// other event hookup goes through WeakSubscribe.
    /// </summary>
    [HistoryEnabled(false)]
    [GoogleAnalytics("Chess Board - game play")]
    public class GameViewModel : BaseViewModel, IDisposable
    {
        private WhatsNewWizardViewModel whatsNewViewModel;
        private HighlightedSection highlightedSection;
        private MagnometerViewModel magnometer;

        private readonly ICommand openGameOptions;
        /// <summary>
        /// The fake-result and chance-to-win commands stay null unless the game context also
        /// implements IDebugGameContext, so views bound to them get a null command in normal play.
        /// </summary>
        private readonly ICommand fakeWin;
        private readonly ICommand fakeLose;
        private readonly ICommand fakeDraw;
        private ICommand fakeIncreaseChanceToWin;
        private ICommand fakeReduceChanceToWin;
        private readonly MvxCommand continueToResults;
        private readonly ICommand openStore;

        private readonly IGameContext gameContext;
        private readonly IUserTrophiesStore userTrophiesStore;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        private readonly IProfilePictureService profilePictureService;
        private readonly IAnalyticsService analyticsService;
        /// <summary>
        /// Holds the tokens returned by WeakSubscribe; MvvmCross weak subscriptions last only as
        /// long as their token is referenced, so this list keeps them alive for the view model's
        /// lifetime.
        /// </summary>
        private readonly List<IDisposable> subscriptions = new List<IDisposable>();
        private readonly IProductStore productStore;
        private readonly IInGameActionService inGameActionService;
        private readonly ILevelStore levelStore;
        private readonly IDataStorage dataStorage;
        /// <summary>
        /// Set to a fresh GUID string by SubmitGame and passed on to the results screen; it stays
        /// null when no submission happened.
        /// </summary>
        private string gameId;

        public HighlightedSection HighlightedSection
        {
            get { return highlightedSection; }
            set
            {
                highlightedSection = value;
                RaisePropertyChanged(() => HighlightedSection);
            }
        }

        public MagnometerViewModel Magnometer
        {
            get => magnometer;
        }

        public ICommand OpenGameOptions
        {
            get => openGameOptions;
        }

        public ICommand FakeWin
        {
            get => fakeWin;
        }

        public ICommand FakeLose
        {
            get => fakeLose;
        }

        public ICommand FakeDraw
        {
            get => fakeDraw;
        }

        public ICommand FakeIncreaseChanceToWin
        {
            get => fakeIncreaseChanceToWin;
        }

        public ICommand FakeReduceChanceToWin
        {
            get => fakeReduceChanceToWin;
        }

        public ICommand ContinueToResults
        {
            get => continueToResults;
        }

        public ICommand OpenStore
        {
            get => openStore;
        }

        private void ShopClosed(bool result)
        {

        }

        private Literal prompt;

        [ViewModelState(typeof(LiteralConverter))]
        public Literal Prompt
        {
            get => prompt;
            protected set
            {
                prompt = value;
                RaisePropertyChanged(() => Prompt);
            }
        }

        private Literal rallaraSays;
        private readonly MvxInteraction rallaraBubbleChanged = new MvxInteraction();

        [ViewModelState(typeof(LiteralConverter))]
        public Literal RallaraSays
        {
            get => rallaraSays;
            set
            {
                rallaraSays = value;
                RaisePropertyChanged(() => RallaraSays);
                // Raised on every assignment, including null or an unchanged value, so the view
                // redraws the bubble each time the text is set.
                rallaraBubbleChanged.Raise();
            }
        }

        /// <summary>
        /// Raised whenever RallaraSays changes, so the view redraws the bubble.
        /// </summary>
        public IMvxInteraction RallaraBubbleChanged
        {
            get => rallaraBubbleChanged;
        }

        /// <summary>
        /// Refreshed only in SaveStateToBundle; the game options command falls back to it when
        /// there is no live game.
        /// </summary>
        [ViewModelState]
        public string GamePGN { get; set; }

        [ViewModelState(typeof(RallaraAgeConverter))]
        public RallaraAge RallaraAge { get; set; }

        [ViewModelState(typeof(LiteralConverter))]
        public Literal RallaraName { get; set; }

        [ViewModelState(typeof(CapturedPiecesSmartCollectionStateConverter))]
        public SmartObservableCollection<CapturedPiece> ComputerCapturedPieces { get; set; }

        [ViewModelState(typeof(LiteralConverter))]
        public Literal UserName { get; set; }

        [ViewModelState(typeof(CapturedPiecesSmartCollectionStateConverter))]
        public SmartObservableCollection<CapturedPiece> HumanCapturedPieces { get; set; }

        /// <summary>
        /// Snapshot of the live game's crowns taken on save, used by ShowGameOver when Game is
        /// null.
        /// </summary>
        [ViewModelState]
        public int GameCrowns { get; set; }

        private GameOutcome gameOutcome;

        [ViewModelState(typeof(GameOutcomeConverter))]
        public GameOutcome GameOutcome
        {
            get => gameOutcome;
            protected set
            {
                gameOutcome = value;
                RaisePropertyChanged(() => GameOutcome);
                // ContinueToResults can execute only while GameOutcome is non-null, so every
                // change here must re-query it.
                continueToResults.RaiseCanExecuteChanged();
            }
        }

        private ChessGame game;
        public ChessGame Game { get => game; }
        public string UserImageUrl
        {
            // Read from the profile picture service on each access; nothing is cached here.
            get => profilePictureService.GetImageUrl();
        }

        /// <summary>
        /// Raised only for a Win result, after any resign bubble has been set.
        /// </summary>
        private readonly MvxInteraction gameWon = new MvxInteraction();
        public IMvxInteraction GameWon { get => gameWon; }

        private readonly MvxInteraction magnometerVisibilityChanged = new MvxInteraction();
        public IMvxInteraction MagnometerVisibilityChanged { get => magnometerVisibilityChanged; }



        private BrainPointBannerViewModel _banner;
        public BrainPointBannerViewModel Banner
        {
            get { return _banner;}
            set 
            { 
                _banner = value;
                RaisePropertyChanged(() => Banner);
            }
        }
      
        /// <summary>
        /// Last mana balance shown on screen; a value of zero or less means it has not been seeded
        /// yet, and BrainPointsChanged compares new balances against it.
        /// </summary>
        public int prevManaPoints = 0;

        private string manaPointsAmount;
        public string ManaPointsAmount
        {
            get
            {
                // The first read seeds from the banner: with prevManaPoints at 0 and a banner
                // balance of 1500, prevManaPoints becomes 1500 and the text becomes the banner's
                // abbreviated amount, so later reads return the stored text unchanged.
                if (prevManaPoints <= 0)
                {
                    prevManaPoints = _banner.ManaPointsAmount;
                    manaPointsAmount = _banner.ManaPointsAbbreviated;
                }

                return manaPointsAmount;
            }
            set
            {
                manaPointsAmount = value;
                RaisePropertyChanged(() => ManaPointsAmount);
            }
        }

        [ViewModelState]
        public int ManaEarned { get; set; }

        /// <summary>
        /// Order matters here: the banner must exist before the subscription on _banner, and the
        /// game is taken from the context once, so a game that replaces it later is not seen
        /// through the game field.
        /// </summary>
        public GameViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IGameContext gameContext,
            IUserTrophiesStore userTrophiesStore,
            IOnlineChallengeProvider onlineChallengeProvider,
            IProfilePictureService profilePictureService,
            IKeyValueStore dataStore,
            IUserInventory userInventory,
            IAnalyticsService analytincsService,
            IProductStore productStore,
            IInGameActionService inGameActionService,
            IManaService manaService,
            ILevelStore levelStore,
            IDataStorage dataStorage,
            IUserWalletStore userWalletStore,
            IUserSettingsService userSettingsService)
            : base(dialogService, authenticationContext)
        {
            // These callbacks are keyed by result type, so the game options, underpromotion and
            // shop dialogs each route back to their handler by the type they return.
            RegisterCallback<GameOptionsDialogResult>(r => HandleGameOptionsDialogResult(r));
            RegisterCallback<ChessPieceType>(r => HandleUnderpromotionDialogResult(r));
            RegisterCallback<bool>(c => ShopClosed(c));

            this.gameContext = gameContext;
            this.onlineChallengeProvider = onlineChallengeProvider;
            this.profilePictureService = profilePictureService;
            this.userTrophiesStore = userTrophiesStore;
            analyticsService = analytincsService;
            this.productStore = productStore;
            this.inGameActionService = inGameActionService;
            this.levelStore = levelStore;
            this.dataStorage = dataStorage;

            var currentBanner = new BrainPointBannerViewModel(userWalletStore);
            currentBanner.AbbreviatedManaPoints = true;
            Banner = currentBanner;

            whatsNewViewModel = new WhatsNewWizardViewModel(dialogService, authenticationContext, userSettingsService);

            // Mirrors the what's-new wizard's highlighted section into this view model's own
            // HighlightedSection.
            whatsNewViewModel.WeakSubscribe(() => whatsNewViewModel.HighlightedSection, WizardHighlitedSectionChanged);

            game = this.gameContext.Game;
            magnometer = new MagnometerViewModel(dialogService, authenticationContext, dataStore, userInventory, analyticsService, gameContext, productStore, manaService, onlineChallengeProvider);
            subscriptions.Add(magnometer.WeakSubscribe(() => magnometer.MagnometerState, MagnometerStatusChanged));
            // Hint and undo count changes both lead to UndoOrHintUsed, which re-raises the banner
            // notification.
            subscriptions.Add(magnometer.WeakSubscribe(() => magnometer.HintsCount, UndoOrHintUsed));
            subscriptions.Add(magnometer.WeakSubscribe(() => magnometer.UndoCount, UndoOrHintUsed));
            // The magnometer's exit action takes the same path as ContinueToResults, including its
            // check that an outcome exists.
            subscriptions.Add(magnometer.ExitGame.WeakSubscribe(ContinueToResultsClicked));
            subscriptions.Add(_banner.WeakSubscribe(() => _banner.ManaPointsAmount, BrainPointsChanged));

            
            subscriptions.Add(this.gameContext.GameEnded.WeakSubscribe(OnGameEnded));

            subscriptions.Add(this.gameContext.MoveMade.WeakSubscribe(OnMoveMade));

            subscriptions.Add(this.gameContext.CapturedPiecesChanged
                .WeakSubscribe(OnCapturedPiecesChanged));

            // This is the only strong event subscription, and Dispose removes it; without that the
            // context would keep this view model reachable.
            this.gameContext.PromotionMove += OnPromotionMove;

            openStore = new Command(() => ShowDialog<ShopDialogViewModel, bool>(result => ShopClosed(result)));
            openGameOptions = new LongDoubleTapAvoidCommand(() =>
            {
                var parameters = new Dictionary<string, string>();
                // The dialog gets the live game's PGN, or the PGN saved in state when this view
                // model was restored without a game.
                parameters.Add("PGN", Game != null ? Game.InnerGame.ToPGN() : GamePGN);
                ShowDialog<GameOptionsDialogViewModel, GameOptionsDialogResult>(r => HandleGameOptionsDialogResult(r), new MvxBundle(parameters));
            });
            continueToResults = new MvxCommand(ExecuteContinue, () => GameOutcome != null);

            // The debug commands are built only when the context exposes fake results.
            var debugGameContext = this.gameContext as IDebugGameContext;
            if (debugGameContext != null)
            {
                fakeWin = new GodModeCommand(debugGameContext.FakeWin);
                fakeLose = new GodModeCommand(debugGameContext.FakeLose);
                fakeDraw = new GodModeCommand(debugGameContext.FakeDraw);
                this.fakeReduceChanceToWin = new GodModeCommand(() => {
                    // Each call moves ChanceToWin by 0.1 and assigns a new GUID string to Message,
                    // so Message gets a different value every time.
                    magnometer.ChanceToWin -= 0.1f;
                    magnometer.Message = Guid.NewGuid().ToString();
                });
                this.fakeIncreaseChanceToWin = new GodModeCommand(() => {
                    magnometer.ChanceToWin += 0.1f;
                    magnometer.Message = Guid.NewGuid().ToString();
                });
            }
        }

        /// <summary>
        /// The explicit casts throw InvalidCastException if a player's captured pieces are not a
        /// SmartObservableCollection, whereas ReloadFromBundle uses as and gets null instead.
        /// </summary>
        public void Init()
        {
            if (gameContext.Game != null)
            {
                RallaraAge = Game.ComputerPlayer.Profile.Age;
                RallaraName = Game.ComputerPlayer.Profile.Name;
                UserName = Game.HumanPlayer.Profile.Name;
                ComputerCapturedPieces = (SmartObservableCollection<CapturedPiece>)Game.ComputerPlayer.CapturedPieces;
                HumanCapturedPieces = (SmartObservableCollection<CapturedPiece>)Game.HumanPlayer.CapturedPieces;
            }
        }

        /// <summary>
        /// Runs when the banner's balance changes: with prevManaPoints 100 and a new balance of
        /// 150, it calls UpdateManaBalance(150, 100, callback), and when the callback receives b it
        /// stores b as prevManaPoints and shows its abbreviation, on the main thread. An equal
        /// balance does nothing.
        /// </summary>
        private void BrainPointsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {

            var banner = sender as BrainPointBannerViewModel;

            if (banner.ManaPointsAmount != prevManaPoints)
            {
                banner.UpdateManaBalance(banner.ManaPointsAmount, prevManaPoints, (b) =>
                                     {
                                         InvokeOnMainThread(() =>
                                                        {
                                                            prevManaPoints = b;

                                                            ManaPointsAmount = Currency.AbbreviateAmount(b);
                                                        });
                                     });
            }
        }

        private void ExecuteContinue()
        {
            ShowGameOver();
        }

        private void ContinueToResultsClicked(object sender, EventArgs args)
        {
            continueToResults.Execute();
        }

        private void WizardHighlitedSectionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            HighlightedSection = whatsNewViewModel.HighlightedSection;
        }

        /// <summary>
        /// Closes this screen before opening the results screen and dereferences GameOutcome
        /// throughout, so it needs a non-null outcome.
        /// </summary>
        private void ShowGameOver()
        {
            Close(this);
            ShowViewModel<GameOverResultViewModel>(new GameResultViewModelParameters(GameOutcome.Result, GameOutcome) {
                GamePerformance = Game == null ? GameCrowns : Game.GetCrowns(),
                RallaraAgeInMonths = GameOutcome.Difficulty.TotalMonths,
                Points = GameOutcome.Points,
                ManaEarned = ManaEarned,
                TitleString = GameOutcome.Title.ToString(),
                Content = GameOutcome.Content.ToString(),
                GameId = gameId});
        }

        private void UndoOrHintUsed(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Re-raises the banner's AbbreviatedManaPoints notification so bindings re-read the
            // banner after a hint or undo changes the counts.
            Banner.RaisePropertyChanged(() => Banner.AbbreviatedManaPoints);
        }

        private void MagnometerStatusChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only ever sets the game's flag to true when the magnometer becomes Active; no change
            // here clears it.
            if (game != null && Magnometer.MagnometerState == MagnometerStates.Active)
            {
                game.MagnometerActive = true;
            }
        }

        public override void Start()
        {
            base.Start();
            // The wizard is started before the prompt is set, and StartWizardAsync is not awaited,
            // so Start returns while the wizard may still be running.
            whatsNewViewModel.Start();

            if (Game != null)
            {
                UpdatePrompt();

                // A game with no moves yet gets the tap-to-play bubble; a resumed game keeps
                // whatever bubble it had.
                if (Game.NumberOfMovesMade == 0)
                {
                    RallaraSays = new Literal("BubbleTapToPlay");
                }
            }

            whatsNewViewModel.StartWizardAsync();
        }

        public int NumberOfMovesMade
        {
            // Reads Game without a null check, so it needs a live game.
            get => Game.NumberOfMovesMade;
        }

        public void OnMoveMade(object sender, EventArgs eventArgs)
        {
            if (Game != null)
            {
                // Passes the latest engine evaluation to the magnometer, or null when no
                // evaluation has been recorded yet.
                magnometer.Evaluation = !(Game.InnerGame.EvaluationList.Any())
                    ? (int?) null
                    : game.InnerGame.EvaluationList.Last();

                magnometer.MoveMade();
                UpdatePrompt();

                // Clears the bubble once the computer is to move after at least one move, which
                // removes the tap-to-play greeting after the first move.
                if (Game.PlayerToMove == Game.ComputerPlayer && Game.NumberOfMovesMade > 0)
                {
                    RallaraSays = null;
                }
            }
        }

        private void OnCapturedPiecesChanged(object sender, MvxValueEventArgs<IEnumerable<int>> args)
        {
            if (Game != null)
            {
                // The context reports captured pieces as integers, which are converted to pieces
                // before the game's lists are replaced.
                var capturedPiece = args.Value.Select(ChessPiece.FromInt).ToList();
                Game.UpdateCapturedPieces(capturedPiece);
            }
        }

        /// <summary>
        /// This is async void, so awaits inside run after the event returns and exceptions are not
        /// passed back to the raiser. The analytics calls read Game without a null check.
        /// </summary>
        public async void OnGameEnded(object sender, MvxValueEventArgs<GameEndedEventArgs> v)
        {
            var args = v.Value;
            analyticsService.TrackEvent("Hints used", string.Format("Level {0}", Game.Difficulty.TotalMonths), Game.InnerGame.HintCount.ToString());
            analyticsService.TrackEvent("Undos used", string.Format("Level {0}", Game.Difficulty.TotalMonths), Game.InnerGame.UndoCount.ToString());

            Prompt = new Literal("GameOver");

            // Rewards are skipped only for a resignation at ply 30 or earlier: resigning at ply 20
            // skips them and leaves ManaEarned unchanged, while resigning at ply 31, or any
            // non-resign ending, records the result.
            if (args.Reason != GameTerminationReason.Resign ||
                game.InnerGame.CurrentPly > 30)
            {
                inGameActionService.GameEnd(args.Result, Game.Difficulty.Years, args.UndoMoveWasUsed);

                // The completed level is matched by LevelId equal to the difficulty in years; with
                // no match, ManaEarned keeps its previous value.
                var levelCompleted = levelStore.GetLevels().FirstOrDefault(l => l.LevelId == Game.Difficulty.Years);
                if (levelCompleted != null)
                {
                    ManaEarned = levelCompleted.GetEarnedMana(args.Result, args.UndoMoveWasUsed);
                }
            }

            // Win, Lose and Draw all end in OnWinOrDraw; any other result throws.
            switch (args.Result)
            {
                case ChessGameResult.Win:
                {
                    if (args.Reason == GameTerminationReason.Resign)
                    {
                        RallaraSays = new Literal("BubbleResign");
                    }

                    gameWon.Raise();

                    await OnWinOrDraw(args);
                    break;
                }

                case ChessGameResult.Lose:
                {
                    // Every lost game counts toward the trainer prompt that the lose screen may show.
                    Mvx.Resolve<IRallaraTrainerMonitor>().ProgressTowardsPrompt();
                    await OnWinOrDraw(args);
                    break;
                }

                case ChessGameResult.Draw:
                {
                    // Draw reasons not listed here leave the current bubble text in place.
                    switch (args.Reason)
                    {
                        case GameTerminationReason.Stalemate:
                            RallaraSays = new Literal("BubbleStalemate");
                            break;
                        case GameTerminationReason.Rule50:
                            RallaraSays = new Literal("BubbleRule50");
                            break;
                        case GameTerminationReason.Material:
                            RallaraSays = new Literal("BubbleMaterial");
                            break;
                        case GameTerminationReason.Repetition:
                            RallaraSays = new Literal("BubbleRepetition");
                            break;
                        case GameTerminationReason.Agreement:
                            RallaraSays = new Literal("BubbleAcceptDraw");
                            break;
                    }

                    await OnWinOrDraw(args);
                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds the outcome in one of two ways, and in both the magnometer receives the same
        /// outcome object.
        /// </summary>
        private async Task OnWinOrDraw(GameEndedEventArgs args)
        {
            // When the challenge cannot accept a submission but can be joined to a live challenge,
            // the outcome is built from the challenge, and no game is submitted and no trophy is
            // recorded.
            if (!onlineChallengeProvider.CurrentChallenge.CanSubmitGame &&
                onlineChallengeProvider.CurrentChallenge.CanBeJoinedToLiveChallenge)
            {
                GameOutcome = GameOutcome.FromResult(Game.Difficulty, args.Result, onlineChallengeProvider.CurrentChallenge);
                    
                Magnometer.GameOutcome = GameOutcome;
                return;
            }

            // Otherwise a points-pending outcome is shown first, so results can continue before
            // the submission finishes.
            GameOutcome = GameOutcome.FromResultWithPointsPending(Game.Difficulty, args.Result);
            
            Magnometer.GameOutcome = GameOutcome;
            var result = await SubmitGame(args.Result);
            
            if (args.Result.IsWinOrDraw())
            {
                // Only a win or draw earns a trophy: Gold for a win, Silver for a draw.
                userTrophiesStore.AddOrUpdate(Game.Difficulty, (args.Result == ChessGameResult.Win) ?
                    TrophyKind.Gold
                    : TrophyKind.Silver);
            }

            // The pending outcome is updated in place, so the magnometer, which holds the same
            // object, sees the points once they arrive.
            GameOutcome.Update(result);
        }

        [SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
        private async Task<PointTransactionResult> SubmitGame(ChessGameResult chessGameResult)
        {
            // Each submission gets a new id, which is also the id later passed to the results
            // screen.
            gameId = Guid.NewGuid().ToString();
            var pointTransactionResult = await InvokeService(
                () => onlineChallengeProvider.CurrentChallenge.SubmitGame(gameId, chessGameResult, Game.GetFacts()), 
                true);

            return pointTransactionResult;
        }

        /// <summary>
        /// Holds the pending promotion until the underpromotion dialog returns a piece type; a
        /// second promotion before that would replace it.
        /// </summary>
        PromotionEventArgs promotionMove;
        private void OnPromotionMove(object sender, PromotionEventArgs e)
        {
            promotionMove = e;
            ShowDialog<UnderPromotionViewModel, ChessPieceType>(pieceType => HandleUnderpromotionDialogResult(pieceType));
        }

        private void UpdatePrompt()
        {
            if (Game.PlayerToMove == Game.HumanPlayer)
            {
                Prompt = new Literal("YourTurn");
                return;
            }

            Prompt = new Literal("RallaraThinking");
        }

        /// <summary>
        /// Completes the stored promotion with the piece type the dialog returned.
        /// </summary>
        private void HandleUnderpromotionDialogResult(ChessPieceType pieceType)
        {
            gameContext.DoPromotionMove(promotionMove, pieceType);
        }

        /// <summary>
        /// Resign goes straight to the results screen after telling the context; OfferDraw shows an
        /// accept or reject bubble based on the boolean the context returns.
        /// </summary>
        private void HandleGameOptionsDialogResult(GameOptionsDialogResult result)
        {
            switch (result)
            {
                case GameOptionsDialogResult.Resign:
                    gameContext.Resign();
                    ShowGameOver();
                    break;

                case GameOptionsDialogResult.OfferDraw:
                    if (gameContext.OfferDraw())
                    {
                        RallaraSays = new Literal("BubbleAcceptDraw");
                    }
                    else
                    {
                        RallaraSays = new Literal("BubbleRejectDraw");
                    }
                    break;

                case GameOptionsDialogResult.UpdateColorsAndPieces:
                    gameContext.UpdateColorsAndPieces();
                    break;

                default:
                    // A dialog result not handled above throws.
                    throw new ArgumentOutOfRangeException(nameof(result));
            }
        }

        /// <summary>
        /// Base restores the ViewModelState properties first; a finished game only needs its
        /// restored outcome handed back to the magnometer.
        /// </summary>
        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            if (GameOutcome != null)
            {
                Magnometer.GameOutcome = GameOutcome;
                return;
            }

            // For an unfinished game with a live game the captured pieces are taken from it again,
            // replacing the collections restored from state.
            if (Game != null)
            {
                // The as casts yield null if the game's collections are not
                // SmartObservableCollection.
                ComputerCapturedPieces = Game.ComputerPlayer.CapturedPieces as SmartObservableCollection<CapturedPiece>;
                HumanCapturedPieces = Game.HumanPlayer.CapturedPieces as SmartObservableCollection<CapturedPiece>;
            }
        }

        /// <summary>
        /// The PGN and crowns are copied from the live game before base writes the state
        /// properties, so the bundle carries their current values.
        /// </summary>
        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            if (Game != null)
            {
                GamePGN = Game.InnerGame.ToPGN();
                GameCrowns = Game.GetCrowns();
            }

            base.SaveStateToBundle(bundle);
        }

        public void Dispose()
        {
            gameContext.PromotionMove -= OnPromotionMove;
        }

        /// <summary>
        /// Closes this view model without showing results.
        /// </summary>
        public void Close()
        {
            Close(this);
        }

    }
}
