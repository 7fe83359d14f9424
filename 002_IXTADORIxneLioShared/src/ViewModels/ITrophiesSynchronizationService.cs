/*
 * Sends a list of trophies for synchronization and asynchronously receives a list of trophies
 * back.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

    public interface ITrophiesSynchronizationService
    {
        Task<List<Trophy>> SynchronizeTrophiesAsync(List<Trophy> trophies);
    }
}
