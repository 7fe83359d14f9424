using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// The opponent ages that can be chosen, one for each "AgeText" text: half-years from 5 to 7½,
    /// then whole years from 8 to 27, where months can be added with extra levels; the level
    /// upgrade offer comes last.
    /// </summary>
    public class GameDifficultiesProvider : IGameDifficultiesProvider
    {
        private static readonly int[] BaseAgesInMonths = { 60, 66, 72, 78, 84, 90 };
        private const int FirstUpgradeableAgeInMonths = 96;
        private const int LastUpgradeableAgeInMonths = 324;

        private readonly IUserTrophiesStore trophiesStore;
        private readonly IUserInventory userInventory;

        public GameDifficultiesProvider(IUserTrophiesStore trophiesStore, IUserInventory userInventory)
        {
            this.trophiesStore = trophiesStore;
            this.userInventory = userInventory;
        }

        public IEnumerable<GameDifficultyViewModel> GetGameDifficulties()
        {
            return GetLevelOnlyGameDificulties()
                .Concat(new[] { new LevelUpgradeDiffficultyViewModel(new RallaraAge(0), "ChooseAgeUpgradeText", trophiesStore) })
                .ToList();
        }

        public IEnumerable<GameDifficultyViewModel> GetLevelOnlyGameDificulties()
        {
            var difficulties = BaseAgesInMonths
                .Select(months => new GameDifficultyViewModel(new RallaraAge(months), "AgeText" + months, trophiesStore))
                .ToList();
            for (var months = FirstUpgradeableAgeInMonths; months <= LastUpgradeableAgeInMonths; months += 12)
            {
                difficulties.Add(new UpgradeableGameDifficultyViewModel(new RallaraAge(months), "AgeText" + months, trophiesStore, userInventory));
            }
            return difficulties;
        }
    }
}
