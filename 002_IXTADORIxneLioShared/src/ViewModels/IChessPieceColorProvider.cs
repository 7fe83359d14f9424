using IXTADOR.IxneLio.Shared.Chess;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using IXTADOR.IxneLio.Shared.Chess;

    /// <summary>
    /// Supplies the side the player uses.
    /// </summary>
    public interface IChessPieceColorProvider
    {
        ChessPieceColor GetChessPieceColor();
    }
}
