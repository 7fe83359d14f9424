/*
 * Backs the play screen. It exposes whether a game is in progress, commands to choose an age or
 * continue the current game, the online challenge button, the notification bell and an upgrade
 * entry. Choosing an age while a game is running first asks for resign confirmation. A confirmed
 * resign may submit the game as a loss to the current challenge, then resigns through the game
 * context and opens age selection.
 */
using System;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Notification;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Play me")]
    public class PlayMeViewModel : BaseViewModel, IDisposable
    {
        private readonly MvxCommand chooseMyAge;
        private readonly ICommand continueGame;
        private readonly JoinOnlineChallengeButtonViewModel joinChallengeButton;

        public readonly IBellViewModel bellViewModel;
        private readonly IGameContext gameContext;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        private readonly IPromotionalEventProvider promotionalEventProvider;
        private readonly IUserInventory userInventory;

        public bool InGame
        {
            // Read live from the shared game context on each access; NoGame is its negation.
            get { return gameContext.Game != null; }
        }

        public bool NoGame
        {
            get { return !InGame; }
        }

        public ICommand ChooseMyAge
        {
            get { return chooseMyAge; }
        }

        public ICommand ContinueGame
        {
            get { return continueGame; }
        }

        public JoinOnlineChallengeButtonViewModel JoinChallengeButton
        {
            get { return joinChallengeButton; }
        }

        public bool CanUpgrade
        {
            get
            {
                // Upgrading is offered only when the user lacks the premium upgrade and the
                // current promotional event does not make purchases free.
                return
                    !userInventory.HasPremiumUpgrade() &&
                    !promotionalEventProvider.CurrentEventsSettings.IsPurchaseFree;
            }
        }

        public ICommand Upgrade
        {
            // Built anew on each read, with CanUpgrade as its can-execute check.
            get { return new Command(ShowUpgradeScreen, () => CanUpgrade); }
        }

        public IBellViewModel BellViewModel
        {
            get { return bellViewModel; }
        }
       
        public PlayMeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IGameContext gameContext, IOnlineChallengeProvider onlineChallengeProvider, IPromotionalEventProvider promotionalEventProvider, IUserInventory userInventory, IBellViewModel bellViewModel)
            : base(dialogService, authenticationContext)
        {
            // Registers the resign handler as the bool dialog callback; the same handler is also
            // passed directly when the alert is shown.
            RegisterCallback<bool>(result => ResignConfirmationClosed(result));

            this.gameContext = gameContext;
            this.onlineChallengeProvider = onlineChallengeProvider;
            this.promotionalEventProvider = promotionalEventProvider;
            this.userInventory = userInventory;
            this.bellViewModel = bellViewModel;
            // The button is built from the live challenge present at construction and is owned
            // here, which is why Dispose disposes it.
            joinChallengeButton = new JoinOnlineChallengeButtonViewModel(dialogService, onlineChallengeProvider.CurrentChallenge.LiveChallenge, OnlineChallengePlacement.PlayMe, authenticationContext);

            chooseMyAge = new Command(() =>
            {
                if (InGame)
                {
                    // Asks yes or no on starting a new game by resigning the current one; only a
                    // yes leads to resigning.
                    ShowDialog<AlertViewModel, bool>(result => ResignConfirmationClosed(result), AlertViewModel.CreateAlertBundle(Resources.GetString("StartNewGame"), Resources.GetString("ResignCurrentGame"), true, "optionYes", "optionNo"));
                }
                else
                {
                    ShowViewModel<ChooseMyAgeViewModel>();
                }
            });

            // Continue is enabled only while the context holds a game.
            continueGame = new Command(() => ShowViewModel<GameViewModel>(), () => InGame);
        }

        private async void ResignConfirmationClosed(bool result)
        {
            if (result)
            {
                // The loss is submitted when the challenge accepts submissions or when the game
                // cannot be joined to the live challenge. Facts are read before Resign, while the
                // game still exists. The submit is started without being awaited and uses a fresh
                // GUID as its id.
                if (onlineChallengeProvider.CurrentChallenge.CanSubmitGame || !onlineChallengeProvider.CurrentChallenge.CanBeJoinedToLiveChallenge)
                {
                    var facts = gameContext.Game.GetFacts();
                    InvokeService(() => onlineChallengeProvider.CurrentChallenge.SubmitGame(Guid.NewGuid().ToString(), ChessGameResult.Lose, facts), true);
                }
                gameContext.Resign();
                await Task.Delay(50);//we need to delay because we need to wait for the call 
                ShowViewModel<ChooseMyAgeViewModel>();
            }
        }

        public override void Dispose()
        {
            joinChallengeButton.Dispose();
            base.Dispose();
        }

        private void ShowUpgradeScreen()
        {
            ShowViewModel<AdsFreeUpgradeViewModel>();
        }
    }
}
