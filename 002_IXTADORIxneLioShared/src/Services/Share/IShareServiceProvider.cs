/*
 * Runs sharing-related server calls. ShareGame takes a single-player match id and yields a
 * ShareGameResult.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.ViewModels;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.Share
{
    using IXTADOR.IxneLio.Shared.Business;
    using IXTADOR.IxneLio.Shared.Business.ReturnResults;
    using IXTADOR.IxneLio.Shared.ViewModels;

    public interface IShareServiceProvider
    {
        Task<ShareGameResult> ShareGame(string singlePlayerMatchId);

        /// <summary>
        /// Records a point transaction for a share. It ties together the transaction id, match id,
        /// replay url, user id and RallaraAge level.
        /// </summary>
        Task<PointTransactionResult> PointTransactionFromSharing(
            string transactionId, 
            string singlePlayerMatchId, 
            string replayUrl, 
            string userId, 
            RallaraAge age);
    }
}
