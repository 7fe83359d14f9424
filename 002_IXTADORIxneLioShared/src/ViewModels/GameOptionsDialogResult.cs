/*
 * The choices a game options dialog can return: resign, offer a draw or update colors and pieces.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum GameOptionsDialogResult
    {
        Resign,
        OfferDraw,
        UpdateColorsAndPieces
    }
}
