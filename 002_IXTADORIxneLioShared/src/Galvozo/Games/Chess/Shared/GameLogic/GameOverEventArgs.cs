/*
 * Event data holding why a game ended and whether a move was undone during it. Both values are
 * fixed in the constructor and have no setters.
 */
using Chess;
using System;

namespace Galvozo.Games.Chess.Shared.GameLogic
{
    public class GameOverEventArgs : EventArgs
    {
        private GameTerminationReason reason;
        private bool undoMoveWasUsed;

        public GameOverEventArgs(GameTerminationReason r, bool undoUsed)
        {
            this.reason = r;
            this.undoMoveWasUsed = undoUsed;
        }

        public GameTerminationReason Reason { get { return this.reason; } }
        public bool UndoMoveWasUsed { get { return this.undoMoveWasUsed; } }
    }
}
