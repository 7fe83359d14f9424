/*
 * One row of a highscore list: the user, their country code, level and points, keyed by the user
 * id.
 */
namespace IXTADOR.IxneLio.Shared.Business.CustomApi
{
    public class HighscoreUser
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Username { get; set; }

        public string ImageUrl { get; set; }

        public string CountryCode { get; set; }

        public int Level { get; set; }

        public int Points { get; set; }
    }
}
