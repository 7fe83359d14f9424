/*
 * Plain data holder that ChessGame.GetFacts fills with a game's colors, difficulty, counters,
 * MagnometerActive flag, PGN text and evaluation JSON.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class ChessGameFacts
    {
        public ChessPieceColor HumanColor { get; set; }

        public ChessPieceColor ComputerColor { get; set; }

        public RallaraAge Difficulty { get; set; }

        public int NumberOfMovesMade { get; set; }

        public bool MagnometerWasUsed { get; set; }

        public string Evaluation { get; set; }

        public string PGN { get; set; }

		public int UndoCount { get; set; }

        public int HintCount { get; set; }
    }
}
