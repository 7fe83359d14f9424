/*
 * Routes sharing-related requests through Service<T> wrappers around the share service and the
 * point-transaction service. One call shares a single-player match; the other registers points
 * earned from sharing. Each call is forwarded through the wrapper's Invoke, and its result is
 * awaited and returned unchanged.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.Share
{
    public class ShareServiceProvider : IShareServiceProvider
    {
        /// <summary>
        /// All calls go through Service&lt;T&gt;.Invoke rather than to the injected services
        /// directly.
        /// </summary>
        private readonly Service<IShareService> _shareService;
        private readonly Service<IPointTransactionService> _pointTransactionService;

        public ShareServiceProvider(IShareService shareService, IPointTransactionService pointTransactionService, IAuthenticationContext authenticationContext)
        {
            _shareService = new Service<IShareService>(shareService);
            _pointTransactionService = new Service<IPointTransactionService>(pointTransactionService);
        }

        public async Task<ShareGameResult> ShareGame(string singlePlayerMatchId)
        {
            // Passes the match id through and returns the share service's result as is.
            return await _shareService.Invoke(s => s.ShareGame(singlePlayerMatchId));
        }

        /// <summary>
        /// The request is built from the arguments: Level takes the age's Years, the existing match id
        /// takes singlePlayerMatchId and the match id takes transactionId. It is then sent as a single point-transaction call.
        /// </summary>
        public async Task<PointTransactionResult> PointTransactionFromSharing(string transactionId, string singlePlayerMatchId, string replayUrl, string userId, RallaraAge age)
        {
            // UserId and ReplayUrl are copied as given, and TransactionType is fixed at 3 for
            // every call made from here.
            var shareGameInfo = new Business.CustomApi.ShareGameInfo
                                {
                                    UserId = userId,
                                    Level = age.Years,
                                    TransactionType = 3,
                                    ExistingSinglePlayerMatchId = singlePlayerMatchId,
                                    SinglePlayerMatchId = transactionId,
                                    ReplayUrl = replayUrl,
                                };

            // The result is not checked here; callers receive exactly what the point-transaction
            // service returns.
            return await _pointTransactionService.Invoke(s => s.RegisterPointTransactionFromSharing(shareGameInfo));
        }
    }
}
