/*
 * Icon data for trophies: either a plain kind, or a Win icon that also carries a win count.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class TrophyIcon
    {
        public readonly TrophyKind Kind;

        public TrophyIcon(TrophyKind kind)
        {
            Kind = kind;
        }
    }

    public class PartialWinTrophyIcon : TrophyIcon
    {
        public readonly int WinCount;

        public PartialWinTrophyIcon(int winCount)
            : base(TrophyKind.Win)
        {
            WinCount = winCount;
        }
    }

    
}
