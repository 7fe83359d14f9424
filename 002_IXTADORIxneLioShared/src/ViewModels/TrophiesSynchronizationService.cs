/*
 * Sends the current user's trophies to the trophy service and returns the list the service answers
 * with. The service is wrapped in Service<TrophyService> and called through Invoke with an update
 * keyed by the authenticated user's id. The caller's list is copied with ToList before it is
 * passed on.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class TrophiesSynchronizationService : ITrophiesSynchronizationService
    {
        private readonly IService<TrophyService> trophyService;
        private readonly IAuthenticationContext authenticationContext;

        public TrophiesSynchronizationService(TrophyService trophyService, IAuthenticationContext authenticationContext)
        {
            this.trophyService = new Service<TrophyService>(trophyService);
            this.authenticationContext = authenticationContext;
        }

        public async Task<List<Trophy>> SynchronizeTrophiesAsync(List<Trophy> trophies)
        {
            var trophyResult = await trophyService.Invoke(s => s.UpdateTrophies(authenticationContext.User.Id, trophies.ToList()));

            return trophyResult.Trophies;
        }
    }
}
