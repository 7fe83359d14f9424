/*
 * Pairs a RallaraAge with an optional TrophyIcon, which is null when the constructor is given
 * none.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    using ViewModels;

    public class RallaraMonthItem
    {
        public RallaraMonthItem(RallaraAge age, TrophyIcon trophyIcon = null)
        {
            Age = age;
            TrophyIcon = trophyIcon;
        }

        public RallaraAge Age { get; private set; }
        public TrophyIcon TrophyIcon { get; private set; }
    }
}
