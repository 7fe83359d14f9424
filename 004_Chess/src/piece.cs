/*
 * Encodes a piece as (color << 3) | type, giving white 1–6 and black 9–14; Empty is 16, which
 * decodes to color None and type 0 and so fails IsOK. pieceChars is indexed by that code, with '?'
 * filling the unused slots, so FromChar and ToChar convert directly. Example: Make(Black, Queen) =
 * 8 | 5 = 13, the code of BQ, written as 'q'.
 */
using System;

namespace Chess
{
    public static class Piece
    {
        private static string pieceChars = "?PNBRQK??pnbrqk"; // Prefix with '?' so that index matches value
        public const int WP = 1;
        public const int WN = 2;
        public const int WB = 3;
        public const int WR = 4;
        public const int WQ = 5;
        public const int WK = 6;
        public const int BP = 9;
        public const int BN = 10;
        public const int BB = 11;
        public const int BR = 12;
        public const int BQ = 13;
        public const int BK = 14;
        public const int Empty = 16;

        public static int Make(int color, int type)
        {
            return (color << 3) | type;
        }

        public static int Color(int piece)
        {
            return piece >> 3;
        }

        public static int Type(int piece)
        {
            return piece & 7;
        }

        public static bool IsSlider(int piece)
        {
            return PieceType.IsSlider(Type(piece));
        }

        public static int FromChar(char c)
        {
            int result = pieceChars.IndexOf(c);
            if (!Piece.IsOK(result))
            {
                return Piece.Empty;
            }
            return result;
        }

        public static char ToChar(int piece)
        {
            if (!IsOK(piece))
            {
                return '?';
            }
            return pieceChars[piece];
        }

        public static bool IsOK(int piece)
        {
            return PieceColor.IsOK(Color(piece)) && PieceType.IsOK(Type(piece));
        }
    }
}
