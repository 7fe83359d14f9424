/*
 * The top score of one level: who holds it, their picture and their points.
 */
namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    public class HighscoreLevelTopScore
    {
        public string UserId { get; set; }

        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public int Level { get; set; }

        public int Point { get; set; }
    }
}
