/*
 * Colors are 0 and 1, so Opposite flips them with XOR 1; None is 2, which IsOK rejects, and Random
 * yields only 0 or 1.
 */
using System;

namespace Chess
{
    public static class PieceColor
    {
        public const int White = 0;
        public const int Black = 1;
        public const int None = 2;

        private static Random random = new Random();

        public static int Opposite(int color)
        {
            return color ^ PieceColor.Black;
        }

        public static bool IsOK(int color)
        {
            return color == PieceColor.White || color == PieceColor.Black;
        }

        public static int Random()
        {
            return random.Next(2);
        }
    }
}
