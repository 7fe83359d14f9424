using System;

namespace Chess
{
    /// <summary>
    /// A square is rank times 8 plus file, so a1 is 0, h1 is 7 and h8 is 63. A file or rank
    /// outside 0..7 makes NoSquare, which fails IsOK.
    /// </summary>
    public static class ChessSquare
    {
        internal const int NoSquare = 64;

        public static int Make(int file, int rank)
        {
            if (file < 0 || file > 7 || rank < 0 || rank > 7)
            {
                return NoSquare;
            }
            return rank * 8 + file;
        }

        public static int File(int square)
        {
            return square & 7;
        }

        public static int Rank(int square)
        {
            return square >> 3;
        }

        public static bool IsOK(int square)
        {
            return square >= 0 && square < 64;
        }

        /// <summary>
        /// Number of king steps between two squares, the larger of the file and rank distances.
        /// </summary>
        public static int Distance(int square1, int square2)
        {
            return Math.Max(Math.Abs(File(square1) - File(square2)), Math.Abs(Rank(square1) - Rank(square2)));
        }

        public static char FileToChar(int file)
        {
            return (char)('a' + file);
        }

        public static char RankToChar(int rank)
        {
            return (char)('1' + rank);
        }

        public static string ToString(int square)
        {
            return new string(new[] { FileToChar(File(square)), RankToChar(Rank(square)) });
        }

        /// <summary>
        /// Reads a square such as "e4"; anything else gives NoSquare.
        /// </summary>
        public static int FromString(string s)
        {
            if (s.Length < 2)
            {
                return NoSquare;
            }
            return Make(s[0] - 'a', s[1] - '1');
        }
    }
}
