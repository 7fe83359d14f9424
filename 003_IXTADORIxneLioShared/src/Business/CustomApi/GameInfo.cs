namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    /// <summary>
    /// A finished game as sent to the point transaction endpoint.
    /// </summary>
    public class GameInfo
    {
        public GameInfo()
        {
        }

        public GameInfo(bool isWhite)
        {
            IsWhite = isWhite;
        }

        public string UserId { get; set; }

        public bool IsWhite { get; set; }

        public int Level { get; set; }

        public int Months { get; set; }

        public int Moves { get; set; }

        public int ResultType { get; set; }

        public int TransactionType { get; set; }

        public int UndoCount { get; set; }

        public int HintCount { get; set; }

        public bool MeterWasUsed { get; set; }

        public string PGN { get; set; }

        public string Evaluation { get; set; }

        /// <summary>
        /// An event-only game is not sent to the point transaction endpoint.
        /// </summary>
        public bool OnlyAnEventGame { get; set; }
    }
}
