/*
 * Stores Level items: GetLevels reads them synchronously, and UpdateLevels writes a set back
 * asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public interface ILevelStore
    {
        IEnumerable<Level> GetLevels();
        Task UpdateLevels(IEnumerable<Level> levels);
    }
}
