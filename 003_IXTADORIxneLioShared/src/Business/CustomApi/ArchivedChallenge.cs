/*
 * Id, name and total points of one archived challenge.
 */
namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    public class ArchivedChallenge
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int TotalPoints { get; set; }
    }
}
