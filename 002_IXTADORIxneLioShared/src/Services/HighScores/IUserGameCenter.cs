/*
 * Game-center contract: submit a game by id with its GameInfo, or fetch the point transaction
 * result for a game id; both return PointTransactionResult.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IUserGameCenter
    {
        Task<PointTransactionResult> SubmitGame(string gameId, GameInfo gameInfo);
        Task<PointTransactionResult> GetPointTransactionResult(string gameId);
    }
}
