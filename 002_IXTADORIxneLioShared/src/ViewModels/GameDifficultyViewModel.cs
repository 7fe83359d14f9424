/*
 * Describes one difficulty level for a selection list: a base age, a description Literal built
 * from a key, and the trophy already earned at that age, read from the user's trophy store.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameDifficultyViewModel : MvxNotifyPropertyChanged
    {
        public RallaraAge BaseAge { get; set; }
        /// <summary>
        /// Returns BaseAge unchanged; UpgradeableGameDifficultyViewModel overrides it to add a
        /// month offset.
        /// </summary>
        public virtual RallaraAge Age { get { return BaseAge; } }

        public Literal Description { get; private set; }

        protected readonly IUserTrophiesStore TrophiesStore;

        public GameDifficultyViewModel(RallaraAge baseAge, string descriptionKey,
                                        IUserTrophiesStore trophiesStore)
            :this(baseAge, new Literal(descriptionKey),trophiesStore)
        {
            
        }

        protected GameDifficultyViewModel(RallaraAge baseAge, Literal description,
                                        IUserTrophiesStore trophiesStore) {
            this.BaseAge = baseAge;
            this.Description = description;
            this.TrophiesStore = trophiesStore;
        }

        /// <summary>
        /// Reads the store on every access and looks up BaseAge, not Age. Returns null when no
        /// trophy is recorded for that age.
        /// </summary>
        public virtual TrophyIcon TrophyIcon {
            get{
                TrophyKind kind;
                if (TrophiesStore.Get().TryGetValue(BaseAge, out kind))
                    return new TrophyIcon(kind);
                return null;
            }
        }

        /// <summary>
        /// Does the same lookup for any level, giving the kind itself, or null when none is
        /// recorded.
        /// </summary>
        protected TrophyKind? GetTrophy(RallaraAge level) {
            TrophyKind kind;

            if (TrophiesStore.Get().TryGetValue(level, out kind))
                return kind;
            return null;
        }
    }
}
