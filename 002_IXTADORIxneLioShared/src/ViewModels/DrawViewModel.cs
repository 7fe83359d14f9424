/*
 * Backs the draw screen shown after a game. Init stores the age and result, and when a game id is
 * given it asks the game center for the points transaction to learn the single-player match id.
 * That id turns on CanShareUrl and is what ShareUrl sends to the share service, which then opens
 * the returned page. OpenShareGame instead navigates to ShareGameViewModel with the same age and
 * game id. A draw quote is picked at random on each read.
 */
using System;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Draw")]
    public class DrawViewModel : GameOverViewModel
    {
        private readonly Random random;
        private readonly IShareServiceProvider shareServiceProvider;
        private readonly IUserGameCenter gameCenter;
        private bool _canShareUrl;

        [ViewModelState] protected string GameId { get; set; }

        [ViewModelState] protected string SinglePlayerMatchId { get; set; }
        [ViewModelState] protected string TransactionId { get; set; }

        public DrawViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IShareServiceProvider shareServiceProvider, IUserProfileStore userProfileStore,
			IProfilePictureService profilePictureService,
            IUserGameCenter gameCenter)
            : base(authenticationContext, userProfileStore, dialogService, profilePictureService) {
            this.shareServiceProvider = shareServiceProvider;
            this.gameCenter = gameCenter;
            // One Random instance serves the whole view model, so repeated reads of DrawQuote draw
            // from the same sequence.
            random = new Random();
        }

        /// <summary>
        /// Declared async void, so callers cannot await it, and CanShareUrl may turn true after the
        /// view appears. An age of zero months skips all setup, leaving Age, GameResult and the ids
        /// unset.
        /// </summary>
        public async void Init(GameResultViewModelParameters parameters) {
            if (parameters.RallaraAgeInMonths != 0) {
                Age = new RallaraAge(parameters.RallaraAgeInMonths);
                GameResult = parameters.GameResult;

                // Look up single player match id for given game id.
                if (!string.IsNullOrEmpty(parameters.GameId)) {
                    GameId = parameters.GameId;
                    var ptr = await gameCenter.GetPointTransactionResult(GameId);
                    // A null lookup leaves the match id unset and CanShareUrl false. A found
                    // result with an empty match id also keeps sharing off.
                    if (ptr != null) {
                        SinglePlayerMatchId = ptr.PointsTransactionResult.SinglePlayerMatchId;
                        TransactionId = ptr.PointsTransactionResult.Id;
                        CanShareUrl = !string.IsNullOrEmpty(SinglePlayerMatchId);
                    }
                }
            }
        }

        public Literal DrawQuote {
            get {
                // Next(5) gives a value from 0 to 4, one for each quote key, so each read may
                // return a different quote.
                int l = random.Next(5);

                switch (l) {
                    case 0:
                        return new Literal("DrawQuote00");
                    case 1:
                        return new Literal("DrawQuote01");
                    case 2:
                        return new Literal("DrawQuote02");
                    case 3:
                        return new Literal("DrawQuote03");
                    case 4:
                        return new Literal("DrawQuote04");
                    default:
                        return new Literal("DrawQuote00");
                }
            }
        }

        /// <summary>
        /// The setter raises the change itself because Init sets this value after an await.
        /// </summary>
        [ViewModelState]
        public bool CanShareUrl {
            get { return _canShareUrl; }
            set {
                _canShareUrl = value;
                RaisePropertyChanged(() => CanShareUrl);
            }
        }

        /// <summary>
        /// InvokeService runs the share call. A null result shows nothing; otherwise the page at
        /// the returned Url() is opened.
        /// </summary>
        public async void ShareUrl() {
            var result = await InvokeService(() => ShareGame(), false);

            if (result != null)
                ShowWebPage(result.Url());
        }

        /// <summary>
        /// Each read builds a new Command around the method.
        /// </summary>
        public System.Windows.Input.ICommand OpenShareUrl {
            get { return new Command(ShareUrl); }
        }

        public System.Windows.Input.ICommand OpenShareGame {
            get { return new Command(ShareGameMethod); }
        }

        /// <summary>
        /// Uses SinglePlayerMatchId, which is set only by Init after a lookup that returns a
        /// result.
        /// </summary>
        private Task<ShareGameResult> ShareGame() {
            return shareServiceProvider.ShareGame(SinglePlayerMatchId);
        }

        /// <summary>
        /// Passes a Draw result along with the stored age in months and the game id.
        /// </summary>
        private void ShareGameMethod() {
            ShowViewModel<ShareGameViewModel>(new GameResultViewModelParameters(ChessGameResult.Draw) {
                RallaraAgeInMonths = Age.TotalMonths,
                GameId = GameId
            });
        }
    }
}
