/*
 * Difficulty entry whose effective age is BaseAge plus a bindable month offset. When extra levels
 * are owned, its trophy icon is built from the stats for the whole year of BaseAge.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UpgradeableGameDifficultyViewModel : GameDifficultyViewModel
    {
        private readonly IUserInventory userInventory;

        private int months;
        /// <summary>
        /// Setting Months raises change notifications for both Months and Age, since Age is derived
        /// from it. For example, Months = 3 gives BaseAge + 3.
        /// </summary>
        public int Months {
            get {
                return months;
            }
            set {
                months = value;
                RaisePropertyChanged(()=>Months);
				RaisePropertyChanged(() => Age);
            }
        }

        public override RallaraAge Age {
            get { return BaseAge + Months; }
        }

        /// <summary>
        /// Without extra levels this falls back to the base lookup. Otherwise it reads the year
        /// stats: Item1 of 12 gives a full Win icon; 1 to 11 gives a partial icon carrying that
        /// count; else Item2 above 0 gives a Draw icon; else null. For example, stats of (5, 2)
        /// give a partial icon of 5.
        /// </summary>
        public override TrophyIcon TrophyIcon {
            get {
                if (!userInventory.HasExtraLevels()) {
                    return base.TrophyIcon;
                }
                var stats = TrophiesStore.GetYearStats(BaseAge.Years);
                if (stats.Item1 == 12)
                    return new TrophyIcon(TrophyKind.Win);
                if (stats.Item1 > 0)
                    return new PartialWinTrophyIcon(stats.Item1);
                if (stats.Item2 > 0)
                    return new TrophyIcon(TrophyKind.Draw);

				return null;
            }
        }

        public UpgradeableGameDifficultyViewModel(RallaraAge baseAge, string descriptionKey,
                                                  IUserTrophiesStore trophiesStore,
                                                  IUserInventory userInventory)
            :base(baseAge, new Literal(descriptionKey),trophiesStore)
        {
            this.userInventory = userInventory;
            // Set through the property setter, so the initial value also raises both change
            // notifications.
            Months = 0;
        }
    }
}
