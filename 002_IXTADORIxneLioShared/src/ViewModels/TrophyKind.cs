/*
 * Win 0, Draw 1. Victory, Gold and Defeat, Silver alias them. Bronze follows Silver, so it is 2,
 * and Copper is 3.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum TrophyKind
    {
        Win, Draw,
        Victory = Win, Defeat = Draw,
        Gold = Win, Silver = Draw,
        Bronze, Copper
    }
}
