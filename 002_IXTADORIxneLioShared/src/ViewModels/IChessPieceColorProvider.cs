
/*
 * Supplies the ChessPieceColor to use.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{

    public interface IChessPieceColorProvider
    {
        ChessPieceColor GetChessPieceColor();
    }
}
