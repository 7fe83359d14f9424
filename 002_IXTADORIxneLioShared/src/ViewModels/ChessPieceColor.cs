/*
 * Piece colors. White is 0 and is therefore the default value.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum ChessPieceColor
    {
        White,
        Black
    }
}
