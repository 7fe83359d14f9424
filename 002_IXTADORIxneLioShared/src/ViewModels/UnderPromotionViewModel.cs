/*
 * Dialog for choosing the piece a pawn promotes to. Each of the four commands closes the dialog
 * with its ChessPieceType as the dialog's result.
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UnderPromotionViewModel : BaseDialogViewModel<ChessPieceType>
    {
        private readonly ICommand chooseQueen;
        private readonly ICommand chooseRook;
        private readonly ICommand chooseBishop;
        private readonly ICommand chooseKnight;

        public ICommand ChooseQueen { get { return chooseQueen; } }
        public ICommand ChooseRook { get { return chooseRook; } }
        public ICommand ChooseBishop { get { return chooseBishop; } }
        public ICommand ChooseKnight { get { return chooseKnight; } }

        public UnderPromotionViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) 
            : base(dialogService, authenticationContext)
        {
            chooseQueen = ChoosePiece(ChessPieceType.Queen);
            chooseRook = ChoosePiece(ChessPieceType.Rook);
            chooseBishop = ChoosePiece(ChessPieceType.Bishop);
            chooseKnight = ChoosePiece(ChessPieceType.Knight);
        }

        /// <summary>
        /// The lambda captures pieceType, so one helper serves all four commands. They are built
        /// once in the constructor and kept in readonly fields.
        /// </summary>
        private ICommand ChoosePiece(ChessPieceType pieceType)
        {
            return new Command(() => { CloseDialog(pieceType); });
        }
    }
}
