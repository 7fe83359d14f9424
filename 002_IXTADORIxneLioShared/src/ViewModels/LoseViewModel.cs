/*
 * Drives the screen shown after a lost game. It keeps the Rallara age and game result, picks a
 * random consolation quote, and looks up the game's point transaction to learn its single-player
 * match id. Once that id is known, CanShareUrl turns on, and ShareUrl sends the id to the share
 * service and then opens the returned page. The game, match and transaction ids and the share flag
 * are kept as view-model state. The screen can also move to the share-game screen, and it asks the
 * trainer monitor whether to show the trainer prompt.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Loose")]
    public class LoseViewModel : GameOverViewModel, IRallaraTrainerViewModel
    {
        private readonly IShareServiceProvider _shareServiceProvider;
        private readonly IUserGameCenter gameCenter;
        private readonly IRallaraTrainerMonitor rallaraTrainerMonitor;
        private readonly Random _random;
        private bool _canShareUrl;

        [ViewModelState]
        protected string GameId { get; set; }

        [ViewModelState]
        protected string SinglePlayerMatchId { get; set; }

        [ViewModelState]
        protected string TransactionId { get; set; }

        public Literal LooseQuote
        {
            get
            {
                // Next(6) yields 0 to 5, one per quote key. The pick is made again on every read
                // of the property, so each binding refresh may show a different quote.
                int random = _random.Next(6);

                switch (random)
                {
                    case 0:
                        return new Literal("LoseQuote00", new object[0]);
                    case 1:
                        return new Literal("LoseQuote01", new object[0]);
                    case 2:
                        return new Literal("LoseQuote02", new object[0]);
                    case 3:
                        return new Literal("LoseQuote03", new object[0]);
                    case 4:
                        return new Literal("LoseQuote04", new object[0]);
                    case 5:
                        return new Literal("LoseQuote05", new object[0]);
                    default:
                        return new Literal("LoseQuote00", new object[0]);
                }
            }
        }

        public LoseViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IShareServiceProvider shareServiceProvider, IUserProfileStore userProfileStore, IProfilePictureService profilePictureService, IUserGameCenter gameCenter, IRallaraTrainerMonitor rallaraTrainerMonitor)
            : base(authenticationContext, userProfileStore, dialogService, profilePictureService)
        {
            this.gameCenter = gameCenter;
            this.rallaraTrainerMonitor = rallaraTrainerMonitor;
            _random = new Random();
            _shareServiceProvider = shareServiceProvider;
        }

        /// <summary>
        /// Does nothing when RallaraAgeInMonths is 0, leaving Age and GameResult unset. Sharing
        /// becomes possible only after the point transaction comes back with a non-empty match id.
        /// </summary>
        public async void Init(GameResultViewModelParameters parameters)
        {
            if (parameters.RallaraAgeInMonths != 0)
            {
                Age = new RallaraAge(parameters.RallaraAgeInMonths);
                GameResult = parameters.GameResult;
                if (!string.IsNullOrEmpty(parameters.GameId))
                {
                    GameId = parameters.GameId;
                    // This is awaited inside an async void method, so the caller gets control back
                    // before the ids are set, and it gets no task to observe failures through.
                    PointTransactionResult result = await gameCenter.GetPointTransactionResult(GameId);

                    if (result != null)
                    {
                        SinglePlayerMatchId = result.PointsTransactionResult.SinglePlayerMatchId;
                        TransactionId = result.PointsTransactionResult.Id;
                        CanShareUrl = !string.IsNullOrEmpty(SinglePlayerMatchId);
                    }
                }
            }
        }

        [ViewModelState]
        public bool CanShareUrl
        {
            get { return _canShareUrl; }
            set
            {
                _canShareUrl = value;
                // Change notification is raised on every set, even when the value is unchanged.
                RaisePropertyChanged(() => CanShareUrl);
            }
        }

        public async void ShareUrl()
        {
            // When the wrapped call yields null, no page is opened.
            ShareGameResult shareGameResult = await InvokeService(() => ShareGame(), false);
            if (shareGameResult != null)
                ShowWebPage(shareGameResult.Url());
        }

        private Task<ShareGameResult> ShareGame()
        {
            // Uses the match id stored by Init, which is still unset until the transaction result
            // has arrived.
            return _shareServiceProvider.ShareGame(SinglePlayerMatchId);
        }

        public ICommand OpenShareUrl
        {
            // A new Command wrapping ShareUrl is built on each read.
            get { return new Command(ShareUrl); }
        }

        /// <summary>
        /// The prompt is offered once, when the lose screen comes up after the loss that reached
        /// the monitor's count.
        /// </summary>
        public RallaraTrainerShowProtocol ShowProtocol => RallaraTrainerShowProtocol.Once;

        public void PossiblyPromptRallaraTrainer()
        {
            // The monitor alone decides whether to prompt; this method only navigates when it says
            // yes.
            if (rallaraTrainerMonitor.ShouldPrompt())
                ShowViewModel<RallaraTrainerPromptViewModel>();
        }

        public ICommand OpenShareGame
        {
            get { return new Command(ShowShareGame); }
        }

        private void ShowShareGame()
        {
            // Passes the loss together with the current age in months and the game id, so the
            // share screen gets the same inputs this screen received. Age must be set, and Init
            // sets it only for a non-zero age.
            ShowViewModel<ShareGameViewModel>(new GameResultViewModelParameters(ChessGameResult.Lose) { RallaraAgeInMonths = Age.TotalMonths, GameId = GameId });
        }
    }
}
