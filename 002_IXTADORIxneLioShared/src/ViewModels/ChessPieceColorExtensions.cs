/*
 * Maps a piece color to its opposite: Black gives White, and any other value gives Black.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public static class ChessPieceColorExtensions
    {
        public static ChessPieceColor GetOpositeColor(this ChessPieceColor color)
        {
            return color == ChessPieceColor.Black ? ChessPieceColor.White : ChessPieceColor.Black;
        }
    }
}
