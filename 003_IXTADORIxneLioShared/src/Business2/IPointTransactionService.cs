/*
 * Registers point transactions either from a finished game's info or from shared game info, and
 * each call returns a point transaction result.
 */
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IPointTransactionService
    {
        Task<PointTransactionResult> RegisterPointTransactionFromFinishedGame(GameInfo gameInfo);
        Task<PointTransactionResult> RegisterPointTransactionFromSharing(ShareGameInfo gameInfo);
    }
}
