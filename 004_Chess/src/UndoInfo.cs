/*
 * Record that Board.DoMove fills and Board.UndoMove takes back; Game reads its Capture field to
 * track captured pieces.
 */
namespace Chess
{
    public class UndoInfo
    {
        public int Capture { get; set; }
        public Board.CastleRightFlags CastleRights { get; set; }
        public int EPSquare { get; set; }
        public SquareSet Checkers { get; set; }
        public int Rule50Counter { get; set; }
    }
}
