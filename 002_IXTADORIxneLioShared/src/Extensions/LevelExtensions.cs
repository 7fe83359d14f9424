/*
 * Works out the mana a level awards for a finished game, using the level's separate amounts for a
 * win, a draw and a loss.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class LevelExtensions
    {
        public static int GetEarnedMana(this Level level, ChessGameResult gameResult, bool undoMoveWasUsed)
        {
            // Using undo forfeits the reward whatever the result.
            if (undoMoveWasUsed)
                return 0;

            switch (gameResult)
            {
                case ChessGameResult.Draw:
                    return level.DrawMana;

                case ChessGameResult.Lose:
                    return level.LoseMana;

                case ChessGameResult.Win:
                    return level.WinMana;

                // Any other result value earns nothing.
                default:
                    return 0;
            }
        }
    }
}
