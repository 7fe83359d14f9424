/*
 * Pairs a chess piece with a count from 0 to 8 and compares both by value. Two instances with the
 * same piece and count are therefore equal and hash alike, so either one works as a dictionary
 * key.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class CapturedPiece : IEquatable<CapturedPiece>
    {
        public ChessPiece Piece { get; private set; }

        public int Count { get; private set; }

        public CapturedPiece(ChessPiece piece, int count = 1)
        {
            // Both bounds are inclusive, and the count defaults to 1 when the caller omits it.
            if (count < 0 || count > 8)
            {
                throw new ArgumentOutOfRangeException("count");
            }

            Piece = piece;
            Count = count;
        }

        public bool Equals(CapturedPiece other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Uses ChessPiece's value equality, so separately built pieces of the same color and
            // type match here.
            return Equals(Piece, other.Piece) && Count == other.Count;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return Equals((CapturedPiece)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null Piece hashes as 0, which leaves only Count in the result.
                return ((Piece != null ? Piece.GetHashCode() : 0) * 397) ^ Count;
            }
        }

        public static bool operator ==(CapturedPiece left, CapturedPiece right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(CapturedPiece left, CapturedPiece right)
        {
            return !Equals(left, right);
        }
    }
}
