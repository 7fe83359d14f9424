namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    /// <summary>
    /// The points a finished or shared game earned.
    /// </summary>
    public class PointsTransaction : BaseModel
    {
        public string Id { get; set; }

        public string SinglePlayerMatchId { get; set; }

        public int Points { get; set; }
    }
}
