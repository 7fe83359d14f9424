/*
 * A difficulty view model that adds no behaviour of its own; both constructors pass the base age,
 * description and trophies store unchanged to GameDifficultyViewModel.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class LevelUpgradeDiffficultyViewModel : GameDifficultyViewModel
    {
        public LevelUpgradeDiffficultyViewModel(RallaraAge baseAge, string descriptionKey, IUserTrophiesStore trophiesStore)
            : base(baseAge, descriptionKey, trophiesStore)
        { }

        /// <summary>
        /// Only subclasses can pass a ready Literal instead of a description key.
        /// </summary>
        protected LevelUpgradeDiffficultyViewModel(RallaraAge baseAge, Literal description, IUserTrophiesStore trophiesStore)
            : base(baseAge, description, trophiesStore)
        { }
    }
}
