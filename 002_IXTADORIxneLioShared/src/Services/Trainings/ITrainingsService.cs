/*
 * Provides training items. Trainings can be read or updated as lists, or fetched one at a time by
 * product id, all asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Services.Trainings
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Model;

    public interface ITrainingsService
    {
        Task<IList<Training>> GetTrainings();

        Task<IList<Training>> UpdateTrainings();

        Task<Training> GetTraining(string productId);
    }
}
