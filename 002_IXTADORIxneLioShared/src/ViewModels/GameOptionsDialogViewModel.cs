/*
 * Backs the in-game options dialog. Resign and offer draw close the dialog with the matching
 * result, and both are enabled only while the game context holds a game. Export asks the view to
 * copy the game, then shows a confirmation; it is enabled only when the PGN text passed in through
 * the navigation bundle is not blank. Change pieces opens a nested dialog; when that closes, this
 * dialog closes too and asks its caller to update colours and pieces.
 */
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Game options")]
    public class GameOptionsDialogViewModel : BaseDialogViewModel<GameOptionsDialogResult>
    {
        private readonly MvxCommand resign;
        private readonly MvxCommand offerDraw;
        private readonly MvxCommand exportToClipboard;
        private readonly MvxCommand changePieces;
        private readonly MvxInteraction exportToClipboardRequested;

        public ICommand Resign { get { return resign; } }
        public ICommand OfferDraw { get { return offerDraw; } }
        
        public ICommand ExportToClipboard { get { return exportToClipboard; } }
        public ICommand ChangePieces { get { return changePieces; } }

        public string MagnometerButtonText
        {
            get { return Resources.GetString("MeterShow"); }
        }

        [ViewModelState]
        public string PGN { get; protected set; }

        public IMvxInteraction ExportToClipboardRequested { get { return exportToClipboardRequested; } }

        public GameOptionsDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext
                                            , IGameContext gameContext)
            : base(dialogService, authenticationContext)
        {
            exportToClipboardRequested = new MvxInteraction();

            // This handler for bool dialog results is the same one passed to the nested piece
            // dialog below.
            RegisterCallback<bool>(r => OnChangePiecesViewClosed(r));

            resign = new Command(() =>
                CloseDialog(GameOptionsDialogResult.Resign)
                , () => !(gameContext.Game==null)
                );

            offerDraw = new Command(
                () => CloseDialog(GameOptionsDialogResult.OfferDraw)
                , () => gameContext.Game != null
                );

            changePieces = new Command(() =>
                        this.ShowDialog<ChangePiecesViewModel, bool>(c => OnChangePiecesViewClosed(c)));

            exportToClipboard = new Command(() =>
                    {
                        // The view model never touches the clipboard itself; the view subscribed
                        // to this interaction does the copy.
                        exportToClipboardRequested.Raise();
                        this.ShowAlert( new Literal("SavedToClipboard"));
                    },
                () => !string.IsNullOrWhiteSpace(PGN)
                );
        }

        /// <summary>
        /// Whatever the piece dialog returns, this dialog closes with UpdateColorsAndPieces.
        /// </summary>
        private void OnChangePiecesViewClosed(bool result)
        {
            CloseDialog(GameOptionsDialogResult.UpdateColorsAndPieces);
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            string localPGN;
            // A bundle without a "PGN" entry leaves PGN empty, which keeps the export command
            // disabled.
            PGN = parameters.Data.TryGetValue("PGN", out localPGN) ? localPGN : string.Empty;

            base.InitFromBundle(parameters);
        }
    }
}
