/*
 * Sends the end of a game to each inner service in turn, awaiting each call before starting the
 * next. A service that throws stops the services after it from being notified.
 */
using System.Collections.Generic;

using IXTADOR.IxneLio.Shared.ViewModels;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public class GameActionService : IInGameActionService
    {
        private IEnumerable<IInGameActionService> innerServices;

        public GameActionService(IEnumerable<IInGameActionService> innerServices)
        {
            this.innerServices = innerServices;
        }

        public async Task GameEnd(ChessGameResult result, int rallaraYearLevel, bool undoMoveWasUsed)
        {
            foreach (var service in this.innerServices)
            {
                await service.GameEnd(result, rallaraYearLevel, undoMoveWasUsed);
            }
        }
    }
}
