namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    /// <summary>
    /// A shared game as sent to the point transaction endpoint.
    /// </summary>
    public class ShareGameInfo
    {
        public string UserId { get; set; }

        public int Level { get; set; }

        public int TransactionType { get; set; }

        public string SinglePlayerMatchId { get; set; }

        public string ExistingSinglePlayerMatchId { get; set; }

        public string ReplayUrl { get; set; }
    }
}
