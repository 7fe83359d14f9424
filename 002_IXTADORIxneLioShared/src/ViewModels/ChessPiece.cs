/*
 * Represents a chess piece as an immutable pair of color and type with value equality. Two static
 * ChessPieceSet objects, White and Black, each hold one shared piece per type, and FromInt maps
 * integer codes onto those shared pieces. Because equality compares only color and type, a freshly
 * constructed piece still equals the shared one.
 */
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessPiece : IEquatable<ChessPiece>
    {
        /// <summary>
        /// These are the codes FromInt reads. White pieces use 1 to 6, and black pieces use the
        /// same order offset by 8, giving 9 to 14.
        /// </summary>
        private const int WhitePawn = 1;
        private const int WhiteKnight = 2;
        private const int WhiteBishop = 3;
        private const int WhiteRook = 4;
        private const int WhiteQueen = 5;
        private const int WhiteKing = 6;

        private const int BlackPawn = 9;
        private const int BlackKnight = 10;
        private const int BlackBishop = 11;
        private const int BlackRook = 12;
        private const int BlackQueen = 13;
        private const int BlackKing = 14;

        public readonly ChessPieceColor Color;

        public readonly ChessPieceType Type;

        /// <summary>
        /// Returns the piece held in White or Black, so the same code yields the same reference
        /// each time. For example, 11 returns Black.Bishop. The values 0, 7 and 8, and any value
        /// outside 1 to 14, throw ArgumentOutOfRangeException.
        /// </summary>
        public static ChessPiece FromInt(int piece)
        {
            switch (piece)
            {
                case BlackPawn:
                    return ChessPiece.Black.Pawn;
                case BlackKnight:
                    return ChessPiece.Black.Knight;
                case BlackBishop:
                    return ChessPiece.Black.Bishop;
                case BlackRook:
                    return ChessPiece.Black.Rook;
                case BlackQueen:
                    return ChessPiece.Black.Queen;
                case BlackKing:
                    return ChessPiece.Black.King;

                case WhitePawn:
                    return ChessPiece.White.Pawn;
                case WhiteKnight:
                    return ChessPiece.White.Knight;
                case WhiteBishop:
                    return ChessPiece.White.Bishop;
                case WhiteRook:
                    return ChessPiece.White.Rook;
                case WhiteQueen:
                    return ChessPiece.White.Queen;
                case WhiteKing:
                    return ChessPiece.White.King;

                default:
                    throw new ArgumentOutOfRangeException("piece");
            }
        }
        
        /// <summary>
        /// Both fields are readonly, so a piece never changes its color or type after it is built.
        /// </summary>
        public ChessPiece(ChessPieceColor color, ChessPieceType type)
        {
            this.Color = color;
            this.Type = type;
        }

        public bool Equals(ChessPiece other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares only color and type and never the reference, so copies from FromInt and
            // from the constructor match.
            return Color == other.Color && Type == other.Type;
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

            return Equals((ChessPiece)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the enum values numerically. If Color cast to 1 and Type cast to 2, the
                // hash would be 397 ^ 2 = 399.
                return ((int)Color * 397) ^ (int)Type;
            }
        }

        public static bool operator ==(ChessPiece left, ChessPiece right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ChessPiece left, ChessPiece right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// The runtime initializes these static fields before FromInt or any caller reads them.
        /// </summary>
        public static readonly ChessPieceSet White = new ChessPieceSet(ChessPieceColor.White);

        public static readonly ChessPieceSet Black = new ChessPieceSet(ChessPieceColor.Black);

        /// <summary>
        /// The constructor builds the six pieces of one color once. FromInt returns whatever these
        /// public fields hold at the moment it is called.
        /// </summary>
        public class ChessPieceSet
        {
            public ChessPiece Pawn;
            public ChessPiece Knight;
            public ChessPiece Bishop;
            public ChessPiece Rook;
            public ChessPiece Queen;
            public ChessPiece King;

            public ChessPieceSet(ChessPieceColor color)
            {
                Pawn = new ChessPiece(color, ChessPieceType.Pawn);
                Knight = new ChessPiece(color, ChessPieceType.Knight);
                Bishop = new ChessPiece(color, ChessPieceType.Bishop);
                Rook = new ChessPiece(color, ChessPieceType.Rook);
                Queen = new ChessPiece(color, ChessPieceType.Queen);
                King = new ChessPiece(color, ChessPieceType.King);
            }
        }
    }
}
