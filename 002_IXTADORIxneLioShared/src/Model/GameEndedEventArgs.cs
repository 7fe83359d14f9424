/*
 * Immutable record of a finished game that holds its result, why it ended and whether undo was
 * used. The values sit in readonly fields, and the class does not derive from EventArgs.
 */
using Chess;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class GameEndedEventArgs
    {
        public readonly ChessGameResult Result;

        public readonly GameTerminationReason Reason;

        public readonly bool UndoMoveWasUsed;

        public GameEndedEventArgs(ChessGameResult result, GameTerminationReason reason, bool undoMoveWasUsed)
        {
            Result = result;
            Reason = reason;
            UndoMoveWasUsed = undoMoveWasUsed;
        }
    }
}
