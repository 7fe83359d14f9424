/*
 * Game outcomes. Draw is 0, so an unset value reads as Draw.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum ChessGameResult
    {
        Draw,
        Win,
        Lose
    }
}
