/*
 * Holds one side of a game: a replaceable profile, a piece color fixed at construction, and an
 * observable list of pieces this player has taken. UpdateCapturedPieces replaces that list in one
 * step after checking that no piece shares the player's color and none is a king. An identical
 * sequence leaves the collection untouched, so bound views see no reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessPlayer
    {
        private ChessPlayerProfile profile;

        private readonly ChessPieceColor pieceColor;
        private readonly SmartObservableCollection<CapturedPiece> capturedPieces;

        public ChessPlayerProfile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                profile = value;
            }
        }
        public ChessPieceColor PieceColor
        {
            get
            {
                return pieceColor;
            }
        }
        public IEnumerable<CapturedPiece> CapturedPieces
        {
            get
            {
                return capturedPieces;
            }
        }

        public ChessPlayer(ChessPlayerProfile profile, ChessPieceColor pieceColor)
        {
            this.profile = profile;
            this.pieceColor = pieceColor;
            this.capturedPieces = new SmartObservableCollection<CapturedPiece>();
        }

        public void UpdateCapturedPieces(IEnumerable<CapturedPiece> capturedPieces)
        {
            // The argument is enumerated up to four times (two checks, the comparison and the
            // reset), so it must be a sequence that can be read repeatedly; a null argument makes
            // Any throw.
            if (capturedPieces.Any(p => p.Piece.Color == PieceColor))
                throw new InvalidOperationException("Cannot capture piece of the same color as the one I'm playing");

            if (capturedPieces.Any(p => p.Piece.Type == ChessPieceType.King))
                throw new InvalidOperationException("Cannot capture a king");

            if (capturedPieces.SequenceEqual(this.capturedPieces))
                return;

            // Reset clears and refills, then raises one Reset notification instead of one event
            // per piece.
            this.capturedPieces.Reset(capturedPieces);
        }
    }
}
