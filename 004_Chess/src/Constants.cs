namespace Chess
{
    /// <summary>
    /// Named colors, the empty square and the corner and castling squares used by the board view.
    /// </summary>
    public static class Constants
    {
        public const int White = PieceColor.White;
        public const int EmptySquare = Piece.Empty;

        public const int A1 = 0;
        public const int D1 = 3;
        public const int F1 = 5;
        public const int H1 = 7;
        public const int A8 = 56;
        public const int D8 = 59;
        public const int F8 = 61;
        public const int H8 = 63;
    }
}
