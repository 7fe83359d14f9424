/*
 * Contract called at game end with the result, the rallara year level and whether undo was used.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.Achievements
{
    public interface IInGameActionService
    {
        Task GameEnd(ChessGameResult result, int rallaraYearLevel, bool undoMoveWasUsed);
    }
}
