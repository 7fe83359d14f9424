/*
 * A competition category with the user's ranking number and total points in it.
 */
namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    public class CompetitionRanking
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int RankingNumber { get; set; }

        public int TotalPoints { get; set; }
    }
}
