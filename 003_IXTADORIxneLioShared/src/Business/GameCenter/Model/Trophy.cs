/*
 * A trophy row: its owner, the months value and the game result.
 */
namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public class Trophy : BaseModel
    {
        public string Id { get; set; }

        public string UserId { get; set; }

        public int Months { get; set; }

        public int Result { get; set; }
    }
}
