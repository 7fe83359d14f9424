/*
 * Backs the win screen after a game. Init restores the rallara age and the result from the
 * parameters and, when a game id is present, asynchronously looks up its point transaction to get
 * a match id and a transaction id. A non-empty match id turns on URL sharing through CanShareUrl,
 * which raises a change notification. ShareUrl asks the share service to share that match and
 * opens the returned page; ShareGame navigates to the share-game view with the age and the game
 * id.
 */
using System;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Win")]
    public class WinViewModel : GameOverViewModel
    {
        readonly IUserGameCenter gameCenter;
        readonly IShareServiceProvider shareServiceProvider;
        private bool canShareUrl;

        [ViewModelState]
        protected string GameId { get; set; }
        [ViewModelState]
        protected string SinglePlayerMatchId { get; set; }
        [ViewModelState]
        protected string TransactionId { get; set; }

        public WinViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IShareServiceProvider shareServiceProvider, IUserProfileStore userProfileStore, IProfilePictureService profilePictureService,
            IUserGameCenter gameCenter) : base(authenticationContext, userProfileStore, dialogService, profilePictureService)
        {
            this.gameCenter = gameCenter;
            this.shareServiceProvider = shareServiceProvider;
        }

        /// <summary>
        /// This is async void, so callers cannot await it; the lookup finishes after Init returns,
        /// and CanShareUrl may become true later.
        /// </summary>
        public async void Init(GameResultViewModelParameters parameters)
        {
            // A zero age is treated as no data: nothing is set and sharing stays off.
            if (parameters.RallaraAgeInMonths != 0)
            {
                Age = new RallaraAge(parameters.RallaraAgeInMonths);
                GameResult = parameters.GameResult;

                GameId = parameters.GameId;
                if (!string.IsNullOrEmpty(GameId))
                {
                    GameId = parameters.GameId;
                    var result = await gameCenter.GetPointTransactionResult(GameId);
                    // A null result leaves the ids unset and CanShareUrl unchanged.
                    if (result != null)
                    {
                        SinglePlayerMatchId = result.PointsTransactionResult.SinglePlayerMatchId;
                        TransactionId = result.PointsTransactionResult.Id;
                        CanShareUrl = !string.IsNullOrEmpty(SinglePlayerMatchId);
                    }
                }
            }
        }

        public Literal WinText
        {
            get { return new Literal("WinText", Age.ToDisplayString()); }
        }

        [ViewModelState]
        public bool CanShareUrl
        {
            get
            {
                return canShareUrl;
            }
            set
            {
                canShareUrl = value;
                RaisePropertyChanged(() => CanShareUrl);
            }
        }

        public ICommand OpenShareUrl
        {
            get
            {
                // Each get builds a new Command instance.
                return new Command(this.ShareUrl);
            }
        }

        public ICommand OpenShareGame
        {
            get
            {
                return new Command(this.ShareGame);
            }
        }

        private async void ShareUrl()
        {
            var result = await InvokeService(() => shareServiceProvider.ShareGame(SinglePlayerMatchId));
            // A null result from InvokeService opens no page.
            if (result != null)
            {
                ShowWebPage(result.Url());
            }
        }

        private void ShareGame()
        {
            // Passes Win, the age in total months and the game id; the match id is not passed.
            ShowViewModel<ShareGameViewModel>(new GameResultViewModelParameters(ChessGameResult.Win)
            {
                RallaraAgeInMonths = Age.TotalMonths,
                GameId = GameId
            });
        }
    }
}
