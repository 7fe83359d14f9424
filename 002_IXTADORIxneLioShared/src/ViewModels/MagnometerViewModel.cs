/*
 * Backs the in-game meter and the hint and undo buttons. It turns the latest engine evaluation
 * into a chance to win, maps that chance to a localized comment, and exposes counts, prices and
 * enable flags that it reads from the mana service for the current game's difficulty. Purchased is
 * read from the user inventory in Start and again after the upgrade or shop flows, and Disabled is
 * read from the key-value store. Both feed Active, Message and ChanceToWin through property-change
 * notifications. The hint and undo commands either spend mana or open the shop or a confirmation
 * dialog, and the host must call MoveMade after each move so that a finished hint search stops
 * blocking the hint command.
 */
using System.Collections.Generic;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.Achievements;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using System;
using System.Linq;
using System.Windows.Input;
using System.IO;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class MagnometerViewModel : BaseViewModel, IDisposable
    {
		/// <summary>
		/// Store key whose saved string Start parses and assigns to Disabled.
		/// </summary>
		public const string MagnometerVisibilityStoreKey = "MagnometerVisible";
		public const string MagnometerDisableActivationPopupStoreKey = "DisableActivationPopup";
		public const int PointCutPercentageValue = 12;

		private const float maxScore = 2500;
        
		private bool hintInProgreess = false;
        /// <summary>
        /// Latest engine evaluation, or null until one is known; ChanceToWin is computed from it.
        /// </summary>
        private int? evaluation;
	    /// <summary>
	    /// Set by the ChanceToWin setter so that the getter returns the assigned value instead of
	    /// computing one; cleared when a non-null Evaluation arrives.
	    /// </summary>
	    private bool testingChanceToWin = false;
	    private float chanceToWin = 0.5f;
        /// <summary>
        /// Text set through the Message setter; while it is non-empty it overrides every other
        /// Message source, and UpdateMessageKey clears it when the level changes.
        /// </summary>
        private string fakeMessage;

        private MagnometerStates magnometerState = MagnometerStates.NotPurchased;
        private GameOutcome gameOutcome;
		private bool _disabled = false;
		private bool purchased = false;

        private IMvxCommand magnometerTap;
		private IMvxCommand hintTap;
        private IMvxCommand undoTap;
        private IMvxCommand continueToResults;
        private readonly MvxInteraction exitGame = new MvxInteraction();

        public ICommand pointsClicked;
        /// <summary>
        /// Last level seen by UpdateMessageKey; it starts at 2, the level a 0.5 chance maps to, so
        /// the default chance does not trigger a lookup.
        /// </summary>
        private int messageLevel = 2;
        private IEnumerable<MagnometerMessageKey> messages;


        private IKeyValueStore store;
	    private IUserInventory userInventory;
        private IAnalyticsService analyticsService;
        private readonly IManaService manaService;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;

        private Random random = new Random();

        private IGameContext gameContext;
        
        [ViewModelState]
        public int? Evaluation
        {
            get
            {
                return evaluation;
            }
            set
            {
                // A null assignment is ignored, so once an evaluation is set this property cannot
                // clear it.
                if (value.HasValue)
                {
                    testingChanceToWin = false;
                    evaluation = value;
                    // Notifications are raised only while MagnometerState is Active, which means
                    // only while Purchased is true.
                    if (MagnometerState == MagnometerStates.Active)
                    {
                        RaisePropertyChanged(() => Message);
                        RaisePropertyChanged(() => ChanceToWin);
                    }
                }
            }
        }

        [ViewModelState]
        public float ChanceToWin
	    {
		    get
		    {
			    // Disabled forces the neutral 0.5, whatever the evaluation or any assigned test
			    // value.
			    if (Disabled)
			    {
				    return 0.5f;
			    }

			    if (Evaluation!=null)
			    {
				    if (testingChanceToWin)
				    {
					    return chanceToWin;
				    }
				    // The computed value is written back to the field and overwrites any earlier
				    // test value.
				    chanceToWin = Chess.Game.CalculatePercentageChanceToWin(evaluation.Value);

                    // Only a debug game context checks the range: a value outside 0..1 throws
                    // InvalidDataException there, and in any other context it passes through
                    // unchanged.
                    if (gameContext is IDebugGameContext)
				    {
					    if (chanceToWin > 1 || chanceToWin < 0)
						    throw new InvalidDataException(String.Format("Invalid chance to win: {0}", chanceToWin));
					    }
				    return chanceToWin;
				}
			    return 0.5f;
	    }
            set
            {
                // Marks the value as an override, which the getter returns until a non-null
                // Evaluation is assigned.
                testingChanceToWin = true;
                chanceToWin = value;
                RaisePropertyChanged(() => ChanceToWin);
            }
        }

        public string Message
		{
			get
			{
			    // Priority order: a non-empty fake message, then the upgrade prompt when not
			    // purchased, then the activate prompt when disabled, then the comment for the
			    // current chance.
			    if (!fakeMessage.IsNullOrEmpty())
			        return fakeMessage;

				if (MagnometerState == MagnometerStates.NotPurchased)
				{
					return Resources.GetString("MeterUpgrade");
				}

			    if (Disabled)
			    {
			        return Resources.GetString("MeterActivate");
			    }

				// UpdateMessageKey returns a resource string only when the level changes; repeated
				// reads at the same level get its empty key.
				return UpdateMessageKey(ChanceToWin);
			}
            set
            {
                fakeMessage = value;
                RaisePropertyChanged(() => Message);
            }
		}

        public MagnometerStates MagnometerState
        {
            get
            {
                // The state depends only on Purchased; Disabled has no effect on it.
                var temp = MagnometerStates.NotPurchased;
                if (Purchased)
                {
                    temp = MagnometerStates.Active;
                }

                return temp;
            }
        }

        public string UndoCount
        {
            get
            {
                // Without a game there is no difficulty to query, so the text properties return
                // empty strings and the flags fall back to fixed defaults.
                if (gameContext.Game == null)
                    return String.Empty;

                ConsumableLevelStatus status = manaService.GetAvailableUndo(gameContext.Game.Difficulty.Years);

                // Counts above 99 are shown as "99+": for example, 150 available gives "99+" and
                // 42 gives "42".
                if (status.AmountAvailable > 99)
                    return "99+";

                return status.AmountAvailable.ToString();
            }
        }

        public string UndoPrice
        {
            get
            {
                if (gameContext.Game == null)
                    return String.Empty;

                string price = manaService.GetUndoPrice(gameContext.Game.Difficulty.Years).ToString();

                return price;
            }
        }

        public bool UndoIsFree
        {
            get
            {
                if (gameContext.Game == null)
                    return true;

                return manaService.GetAvailableUndo(gameContext.Game.Difficulty.Years).IsFree;
            }
        }

        public GameOutcome GameOutcome
        {
            get
            {
                return gameOutcome;
            }
            set
            {
                gameOutcome = value;
                RaisePropertyChanged(() => GameOutcome);
				// Both commands' CanExecute checks require GameOutcome == null, so the commands
				// must be re-queried whenever it changes.
				hintTap.RaiseCanExecuteChanged();
                undoTap.RaiseCanExecuteChanged();
            }
        }

		public bool UndoBuyEnabled
		{
			get
			{
                if (gameContext.Game == null)
                    return false;

                ConsumableLevelStatus status = manaService.GetAvailableUndo(gameContext.Game.Difficulty.Years);

                // Buying is offered only when undo costs mana and none is left: IsFree false with
                // 0 available gives true, and with 3 available gives false.
                return !UndoIsFree && status.AmountAvailable == 0;
		    }
		}

		public bool UndoUseEnabled
		{
			get
			{
				// Use and Buy are mutually exclusive: Use shows when the undo is not free and at
				// least one is available.
				return !UndoBuyEnabled && !UndoIsFree;
			}
		}

		public bool UndoBadgeEnabled
		{
			get
			{
                // The badge shows only when a game exists and its undo price is above zero.
                return gameContext.Game != null
                    && manaService.GetUndoPrice(gameContext.Game.Difficulty.Years) > 0;
			}
		}

		public string HintsCount
		{
			get
			{
                if (gameContext.Game == null)
                    return String.Empty;

                ConsumableLevelStatus status = manaService.GetAvailableHints(gameContext.Game.Difficulty.Years);

                // Same 99+ display cap as UndoCount.
                if (status.AmountAvailable > 99)
                    return "99+";

                return status.AmountAvailable.ToString();
			}
		}

		public string HintPrice
		{
			get
			{
                if (gameContext.Game == null)
                    return String.Empty;

                string price = manaService.GetHintPrice(gameContext.Game.Difficulty.Years).ToString();

                return price;
			}
		}

		public bool HintUseEnabled
		{
			get
			{
				// Same rule as UndoUseEnabled: the hint is not free and at least one is available.
				return !HintBuyEnabled && !HintIsFree;
			}
		}

        public bool HintBadgeEnabled
        {
            get
            {
                return gameContext.Game != null
                    && manaService.GetHintPrice(gameContext.Game.Difficulty.Years) > 0;
            }
        }

		public bool HintBuyEnabled
		{
			get
			{
                if (gameContext.Game == null)
                    return false;

                ConsumableLevelStatus status = manaService.GetAvailableHints(gameContext.Game.Difficulty.Years);

                // Follows the undo rule: the hint is not free and none are left.
                return !HintIsFree && status.AmountAvailable == 0;
            }
		}

		public bool HintIsFree
		{
			get
			{
                if (gameContext.Game == null)
                    return true;

                return manaService.GetAvailableHints(gameContext.Game.Difficulty.Years).IsFree;
			}
		}

		public bool Active
		{
			// Active requires both a purchase and the meter not being disabled.
			get { return Purchased && !Disabled; }

		}

		public bool Disabled
		{
			get
			{
				return this._disabled;
			}
			set
			{
			    _disabled = value;
                // Active, Message and ChanceToWin all read Disabled, so each is re-announced.
                RaisePropertyChanged(() => Active);
				RaisePropertyChanged(()=>Message);
				RaisePropertyChanged(() => ChanceToWin);
            }
		}

		public bool Purchased
		{
			get
			{
				return this.purchased;
			}
			set
			{
				// MagnometerState, Message, ChanceToWin and Active all derive from Purchased, so
				// each is re-announced after the field changes.
				this.purchased = value;
				RaisePropertyChanged(() => Purchased);
				RaisePropertyChanged(() => MagnometerState);
				RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => ChanceToWin);
                RaisePropertyChanged(() => Active);
            }
		}

		public ICommand MagnometerTap
        {
            get { return magnometerTap; }
        }

        public ICommand HintTap
        {
            get { return hintTap; }
        }

        public ICommand UndoTap
        {
            get { return undoTap; }
        }

        public ICommand ContinueToResults
        {
            get { return continueToResults; }
        }

        public IMvxInteraction ExitGame
        {
            get { return exitGame; }
        }

        public ICommand PointsClicked
        {
            get { return pointsClicked; }
        }

        public MagnometerViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext, 
            IKeyValueStore store,
            IUserInventory userInventory,
            IAnalyticsService analyticsService,
            IGameContext gameContext,
            IProductStore productStore, 
            IManaService manaService, 
            IOnlineChallengeProvider onlineChallengeProvider) : 
			base(dialogService, authenticationContext)
        {
            this.onlineChallengeProvider = onlineChallengeProvider;

            // OnJoinLiveChallengeClosed, HandleUndoMoveConfirmationDialog and ShopClosed are also
            // passed directly to the ShowDialog calls below.
            RegisterCallback<UserRegistrationResult>((r) => OnJoinLiveChallengeClosed(r));
            RegisterCallback<bool>(r => HandleUndoMoveConfirmationDialog(r));

            this.store = store;
		    this.userInventory = userInventory;
		    this.analyticsService = analyticsService;
            this.gameContext = gameContext;
            RegisterCallback<bool>(r => ReturnedFromUpgrade(r));
            RegisterCallback<bool>(r => ShopClosed(r));

            this.manaService = manaService;
            this.onlineChallengeProvider = onlineChallengeProvider;

            // The message table must exist before InitializemagnometerState runs, because its
            // UpdateMessageKey call enumerates the table whenever the starting level differs from
            // 2.
            GenerateMessageKeys();

            magnometerTap = new LongDoubleTapAvoidCommand(() =>
            {
                // When the current challenge can be joined live, the tap opens the join dialog and
                // asks it to close on completion; otherwise it logs an analytics event and
                // navigates to the community view.
                if (onlineChallengeProvider.CurrentChallenge.CanBeJoinedToLiveChallenge)
                {
                    ShowDialog<JoinLiveChallengeViewModel, UserRegistrationResult>(
                        r => OnJoinLiveChallengeClosed(r),
                        new MvxBundle(new Dictionary<string, string>
						{
							{ "closeDialogOnComplete", true.ToString() },
						}));
                }
                else
                {
                    analyticsService.TrackEvent("Button clicked: Community", "Community", "Triggered on: Game View");
                    ShowViewModel<CommunityViewModel>();
                }
            });

			hintTap = new Command(PerformHint, CanPerformHint);
            undoTap = new Command(PerformUndo, CanPerformUndo);

            continueToResults = new Command(Continue);

            pointsClicked = new Command(() =>
            {
                // If a meter product is on sale, an unpurchased meter opens the upgrade view for
                // that product's Id and a purchased one does nothing; if no such product exists,
                // the shop dialog opens instead.
                if (productStore.Get()
                    .Any(p => p.ProductType == ProductTypes.Magnometer))
                {
                    if (!Purchased)
                        ShowViewModel<ProductUpgradeViewModel>(new { productId = productStore.Get().First(p => p.ProductType == ProductTypes.Magnometer).Id });
                }
                else
                {
					ShowDialog<ShopDialogViewModel, bool>(r => ShopClosed(r));
                }
            });

            // Runs last so that gameContext and the message table are already assigned when
            // ChanceToWin and UpdateMessageKey read them.
            InitializemagnometerState(gameContext);
        }

        private void Continue()
        {
            exitGame.Raise();
        }

        private void OnJoinLiveChallengeClosed(UserRegistrationResult userRegistrationResult)
        {
            // Only a LoggedIn result changes anything. GameOutcome.Content is changed in place, so
            // the GameOutcome change is announced explicitly.
            if (userRegistrationResult == UserRegistrationResult.LoggedIn)
            {
                GameOutcome.Content = new Literal("HaveJoined");
                RaisePropertyChanged(() => GameOutcome);
            }
        }

        public void Init()
        {
            // Makes the view re-query CanExecute for all three commands.
            hintTap.RaiseCanExecuteChanged();
            undoTap.RaiseCanExecuteChanged();
            magnometerTap.RaiseCanExecuteChanged();
        }


        private bool CanPerformUndo()
        {
            // Undo requires a game, the human player to move, something to undo, and no outcome
            // yet.
            return gameContext.Game != null
                && gameContext.Game.PlayerToMove == gameContext.Game.HumanPlayer
                && gameContext.Game.CanUndo
                && GameOutcome == null;
        }

		private bool CanPerformHint()
		{
			// A hint requires a game, the human player to move, no hint search running, and no
			// outcome yet.
			return gameContext.Game != null 
                && gameContext.Game.PlayerToMove == gameContext.Game.HumanPlayer
                && !hintInProgreess && GameOutcome == null;
		}

        private void PerformUndo()
        {
            // UseUndo reports whether mana was spent; if it was, the move is undone with false.
            bool usedMana = manaService.UseUndo(gameContext.Game.Difficulty.Years);

            if (usedMana)
            {
                gameContext.UndoMove(false);
            }
            else
            {
                // With no mana spent, a false UndoMoveWasUsed opens a confirmation dialog whose
                // confirmed result calls UndoMove(true); otherwise UndoMove(true) runs at once.
                if (!gameContext.Game.UndoMoveWasUsed)
                {
                    ShowDialog<UndoAlertViewModel, bool>(
                        r => HandleUndoMoveConfirmationDialog(r),
                        new MvxBundle(new Dictionary<string, string>
						{
							{"title", new Literal("ReallyTakeBack").ToString()},
							{"message", new Literal("UndoExplanation").ToString()},
							{"showCancel", "true"},
							{"cancelButtonText", "buttonCancel"},
							{"okButtonText", "buttonOk"}
						}));
                }
                else
                {
                    gameContext.UndoMove(true);
                }
            }

            // Counts, prices and enable flags may change on either path, so all of them are
            // re-announced.
            UpdateHintsAndUndo();
        }

        private void HandleUndoMoveConfirmationDialog(bool result)
        {
            // Only a confirmed dialog undoes the move; cancelling leaves the game as it was.
            if (result)
            {
                gameContext.UndoMove(true);
            }
        }

        private void PerformHint()
        {
            bool usedMana = manaService.UseHint(gameContext.Game.Difficulty.Years);

            if (usedMana)
            {
                gameContext.StartHintSearch();
                // Blocks further hint taps through CanPerformHint until MoveMade clears the flag.
                hintInProgreess = true;
            }
            else
            {
                // When UseHint reports no mana spent, the shop opens, and ShopClosed refreshes the
                // displays when it returns.
                ShowDialog<ShopDialogViewModel, bool>(r => ShopClosed(r));
            }
            UpdateHintsAndUndo();		
        }

        private void ShopClosed(bool result)
        {
            // The result is ignored: counts and Purchased are re-announced whether or not anything
            // was bought.
            UpdateHintsAndUndo();
            RaisePropertyChanged(() => Purchased);
        }

        private void UpdateHintsAndUndo()
        {
            RaisePropertyChanged(() => HintPrice);
            RaisePropertyChanged(() => HintsCount);
            RaisePropertyChanged(() => HintBuyEnabled);
            RaisePropertyChanged(() => HintUseEnabled);
            RaisePropertyChanged(() => HintBadgeEnabled);

            RaisePropertyChanged(() => UndoPrice);
            RaisePropertyChanged(() => UndoCount);
            RaisePropertyChanged(() => UndoBuyEnabled);
            RaisePropertyChanged(() => UndoUseEnabled);
            RaisePropertyChanged(() => UndoBadgeEnabled);

			// Re-queries both commands so that the buttons follow the new counts and flags.
			hintTap.RaiseCanExecuteChanged();
            undoTap.RaiseCanExecuteChanged();
        }

        private void InitializemagnometerState(IGameContext gameContext)
        {
            // Picks the last non-null, valued entry of the game's evaluation list, or null if
            // there is none; for example, [null, 30, null, -15, null] gives -15. The field is set
            // directly, so no change notification is raised and testingChanceToWin keeps its
            // value.
            evaluation = gameContext.Game != null 
                && gameContext.Game.InnerGame != null 
                && gameContext.Game.InnerGame.EvaluationList != null
                && gameContext.Game.InnerGame.EvaluationList.Any(e => e != null && e.HasValue)
                ? gameContext.Game.InnerGame.EvaluationList.FindLast(e => e != null && e.HasValue)
                : null;

            // Called only for its side effects, recording the starting level in messageLevel and
            // clearing fakeMessage on a level change; the returned text is discarded.
            UpdateMessageKey(ChanceToWin);
        }

		private void ReturnedFromUpgrade(Boolean result)
		{
            // Re-reads ownership after the upgrade flow; the Purchased setter then announces every
            // dependent property.
            Purchased = userInventory.HasMagnometer();
        }

        public override void Start()
        {
            base.Start();
            // Purchased is set before UpdateAnalytics because the tracked event depends on
            // MagnometerState, which derives from Purchased.
            Purchased = userInventory.HasMagnometer();
            UpdateAnalytics();

            // A missing or empty stored value leaves Disabled at false; text that Boolean.Parse
            // cannot read as true or false throws a FormatException.
            var disabled = store.Get(MagnometerVisibilityStoreKey);
			if (!disabled.IsNullOrEmpty())
			{
				Disabled = Boolean.Parse(disabled);
			}
		}

        public void MoveMade(){
			// Clears the in-progress hint so CanPerformHint can pass again; only the enable flags
			// are re-announced here, not the counts or prices.
			hintInProgreess = false;
			RaisePropertyChanged(() => UndoBuyEnabled);
			RaisePropertyChanged(() => UndoUseEnabled);
			RaisePropertyChanged(() => UndoBadgeEnabled);
			RaisePropertyChanged(() => HintBuyEnabled);
			RaisePropertyChanged(() => HintUseEnabled);
			RaisePropertyChanged(() => HintBadgeEnabled);
			hintTap.RaiseCanExecuteChanged();
			undoTap.RaiseCanExecuteChanged();
        }

        public string UpdateMessageKey(float chanceToWin)
        {
            string messageKey = string.Empty;
            // Splits the losing share into 20-point bands: a chance of 0.9 gives floor(10/20)=0,
            // 0.5 gives floor(50/20)=2, 0.15 gives floor(85/20)=4, and 0 gives 5, a level with no
            // entries.
            var level = (int)Math.Floor((100f * (1 - chanceToWin)) / 20d);

            if (level != messageLevel)
            {
                messageLevel = level;
                // Next(0, 6) returns 0 to 5, matching the six message numbers defined for each
                // level.
                var levelNumber = random.Next(0, 6);
                // A level change discards any fake message, so Message falls back to the computed
                // comment.
                fakeMessage = string.Empty;
                // Scans every entry and keeps the key whose level and number both match; if none
                // match, messageKey stays empty.
                foreach (var item in messages)
                {
                    if (item.Level.Equals(level))
                    {
                        if (item.MessageNumber.Equals(levelNumber))
                        {
                            messageKey = item.Key;
                        }
                    }
                }
                return Resources.GetString(messageKey);
            }
            // When the level is unchanged, no lookup happens and the empty messageKey is returned.
            return messageKey;
        }

        private void GenerateMessageKeys()
        {   // 6 sounding messages per level, from low to high level
			// Each (level, number) pair appears exactly once, so the lookup matches at most one
			// key.
			messages = new List<MagnometerMessageKey>
			{
				new MagnometerMessageKey(0, 0, "MeterComment00"),
				new MagnometerMessageKey(0, 1, "MeterComment01"),
				new MagnometerMessageKey(0, 2, "MeterComment02"),
				new MagnometerMessageKey(0, 3, "MeterComment03"),
				new MagnometerMessageKey(0, 4, "MeterComment04"),
				new MagnometerMessageKey(0, 5, "MeterComment05"),
				new MagnometerMessageKey(1, 0, "MeterComment10"),
				new MagnometerMessageKey(1, 1, "MeterComment11"),
				new MagnometerMessageKey(1, 2, "MeterComment12"),
				new MagnometerMessageKey(1, 3, "MeterComment13"),
				new MagnometerMessageKey(1, 4, "MeterComment14"),
				new MagnometerMessageKey(1, 5, "MeterComment15"),
				new MagnometerMessageKey(2, 0, "MeterComment20"),
				new MagnometerMessageKey(2, 1, "MeterComment21"),
				new MagnometerMessageKey(2, 2, "MeterComment22"),
				new MagnometerMessageKey(2, 3, "MeterComment23"),
				new MagnometerMessageKey(2, 4, "MeterComment24"),
				new MagnometerMessageKey(2, 5, "MeterComment25"),
				new MagnometerMessageKey(3, 0, "MeterComment30"), 
				new MagnometerMessageKey(3, 1, "MeterComment31"),
				new MagnometerMessageKey(3, 2, "MeterComment32"),
				new MagnometerMessageKey(3, 3, "MeterComment33"),
				new MagnometerMessageKey(3, 4, "MeterComment34"),
				new MagnometerMessageKey(3, 5, "MeterComment35"),
				new MagnometerMessageKey(4, 0, "MeterComment40"),
				new MagnometerMessageKey(4, 1, "MeterComment41"),
				new MagnometerMessageKey(4, 2, "MeterComment42"),
				new MagnometerMessageKey(4, 3, "MeterComment43"),
				new MagnometerMessageKey(4, 4, "MeterComment44"),
				new MagnometerMessageKey(4, 5, "MeterComment45"),
			};
        }

        private void UpdateAnalytics()
        {
            // MagnometerState can only yield NotPurchased or Active, and each is tracked as its
            // own event when Start runs.
            switch (MagnometerState)
            {
                case MagnometerStates.NotPurchased:
                    analyticsService.TrackEvent("Magnometer locked", "New game", "Triggered on: Chessboard");
                    break;
                case MagnometerStates.Active:
                    analyticsService.TrackEvent("Magnometer active", "New game", "Triggered on: Chessboard");
					break;
			}
        }

        /// <summary>
        /// Both state overrides only delegate to the base class and add nothing of their own.
        /// </summary>
        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
        }

    }
}
