/*
 * Adds a check to chess game results that is true only for a win or a draw.
 */
using Chess;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace Galvozo.Games.Chess.Shared.GameLogic
{
    public static class ChessGameResultExtensions
    {
        public static bool IsWinOrDraw(this ChessGameResult result)
        {
            return result == ChessGameResult.Win || result == ChessGameResult.Draw;
        }
    }
}
