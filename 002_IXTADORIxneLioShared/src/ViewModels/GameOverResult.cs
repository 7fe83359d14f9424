/*
 * Pairs a game result with its performance score.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class GameOverResult
    {
        public int GamePerformance { get; set; }
        public ChessGameResult GameResult { get; set; }
    }
}
