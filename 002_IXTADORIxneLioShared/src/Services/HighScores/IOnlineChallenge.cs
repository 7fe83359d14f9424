/*
 * Online challenge contract: an IChallenge that submits a finished game with its result and facts
 * and returns a point transaction, and exposes its live challenge plus lists of online live
 * challenges: all, joined and joined active.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IOnlineChallenge : IChallenge
    {
        Task<PointTransactionResult> SubmitGame(string gameId, ChessGameResult result, ChessGameFacts gameFacts);
        LiveChallenge LiveChallenge { get; }
        List<OnlineLiveChallenge> OnlineLiveChallenges { get; }
        IEnumerable<OnlineLiveChallenge> JoinedLiveChallanges { get; }
        IEnumerable<OnlineLiveChallenge> JoinedActiveLiveChallanges { get; }
    }
}
