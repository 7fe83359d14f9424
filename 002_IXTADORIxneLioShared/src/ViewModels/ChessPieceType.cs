/*
 * Piece types numbered 1 to 6. The default value 0 matches no named piece.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum ChessPieceType
    {
        Pawn = 1,
        Knight = 2,
        Bishop = 3,
        Rook = 4,
        Queen = 5,
        King = 6
    }
}
