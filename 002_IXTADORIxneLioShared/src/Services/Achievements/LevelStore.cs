/*
 * Keeps the level definitions in memory and loads them from data storage under LevelStoreKey when
 * the store is created. Replacements are persisted under the same key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public class LevelStore : ILevelStore
    {
        public const string LevelStoreKey = "LevelStoreKey";
        private readonly IDataStorage dataStore;

        private IEnumerable<Level> levels = new List<Level>();

        public LevelStore(IDataStorage dataStore)
        {
            this.dataStore = dataStore;

            // If nothing is stored yet, the store starts empty instead of null.
            this.levels = dataStore.GetStoredObject<IEnumerable<Level>>(LevelStoreKey) ?? Enumerable.Empty<Level>();
        }

        public IEnumerable<Level> GetLevels()
        {
            // Returns a fresh list, so callers cannot change the stored sequence through the
            // result.
            return this.levels.ToList();
        }

        public async Task UpdateLevels(IEnumerable<Level> levels)
        {
            // A null or empty update is ignored, so the current levels are kept rather than wiped.
            if (levels == null || !levels.Any())
            {
                return;
            }

            this.levels = levels;
            this.dataStore.UpdateStoredObject(LevelStoreKey, this.levels);
        }
    }
}
