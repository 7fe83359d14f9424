/*
 * Event data that carries the captured piece values, as integers, and the piece taken last.
 */
using System;
using System.Collections.Generic;

namespace Galvozo.Games.Chess.Shared.GameLogic
{
    public class CapturedPieceCountsChangedEventArgs : EventArgs
    {
        private List<int> capturedPieces;
        private int lastCapturedPiece;

        public CapturedPieceCountsChangedEventArgs(List<int> captured, int lastCap)
        {
            // The list is copied, so later edits to the caller's list don't reach handlers; a null
            // list throws.
            capturedPieces = new List<int>(captured);
            this.lastCapturedPiece = lastCap;
        }

        public List<int> CapturedPieces { get { return capturedPieces; } }
        public int LastCapturedPiece { get { return lastCapturedPiece; } }
    }
}
