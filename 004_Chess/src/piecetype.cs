/*
 * Piece types run from 1 to 6 with 0 meaning none, and IsSlider is true for bishop, rook and
 * queen. The lowercase letter for each type sits at the index equal to its value. FromChar
 * lowercases its input, so it accepts either case, and the result > 0 test sends both a missing
 * character and '?' to PieceTypeNone.
 */
using System;

namespace Chess
{
    public static class PieceType
    {
        public const int Pawn = 1;
        public const int Knight = 2;
        public const int Bishop = 3;
        public const int Rook = 4;
        public const int Queen = 5;
        public const int King = 6;
        public const int PieceTypeNone = 0;
        private const string pieceChars = "?pnbrqk"; // Prefix with '?' so that index matches value

        public static bool IsSlider(int type)
        {
            return type >= PieceType.Bishop && type <= PieceType.Queen;
        }

        public static char ToChar(int type)
        {
            if (!IsOK(type))
            {
                return '?';
            }
            return pieceChars[type];
        }

        public static int FromChar(char c)
        {
            int result = pieceChars.IndexOf(char.ToLower(c));
            if (result > 0)
            {
                return result;
            }
            return PieceType.PieceTypeNone;
        }

        public static bool IsOK(int type)
        {
            return type >= PieceType.Pawn && type <= PieceType.King;
        }
    }
}
