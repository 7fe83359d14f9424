/*
 * Records point transactions from three sources: a finished game, a finished event game, or a game
 * being shared. Each is asynchronous and reports its outcome in a PointTransactionResult.
 */
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public interface IPointTransactionService
    {
        Task<PointTransactionResult> RegisterPointTransactionFromFinishedGame(GameInfo gameInfo);
        Task<PointTransactionResult> RegisterPointTransactionFromFinishedEventGame(GameInfo gameInfo);
        /// <summary>
        /// Unlike the two methods above, this one takes a ShareGameInfo, even though the parameter
        /// is still called gameInfo.
        /// </summary>
        Task<PointTransactionResult> RegisterPointTransactionFromSharing(ShareGameInfo gameInfo);
    }
}
