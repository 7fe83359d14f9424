/*
 * Returns the game difficulty view models, either the full list or a level-only subset.
 */
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;

    public interface IGameDifficultiesProvider
    {
        IEnumerable<GameDifficultyViewModel> GetGameDifficulties();

        IEnumerable<GameDifficultyViewModel> GetLevelOnlyGameDificulties();
    }
}
