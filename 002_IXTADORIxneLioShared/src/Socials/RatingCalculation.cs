/*
 * Derives daily rating figures from a list of UserRating snapshots. Each snapshot's LastGameDate
 * is compared against the machine's local current date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;


namespace IXTADOR.IxneLio.Shared.Socials
{
    public static class RatingCalculation
    {
        public static int TodaysGames(List<UserRating> ratingHistory)
        {
            return ratingHistory.Count(h => h.LastGameDate.Date == DateTime.Today.Date);
        }

        /// <summary>
        /// Needs at least two snapshots, otherwise it returns null. It picks the latest snapshot
        /// from before today; for example, yesterday 18:00 wins over all of today's entries. If
        /// every snapshot is from today, it uses today's earliest as the baseline.
        /// </summary>
        public static UserRating PreviousHistoricRating(List<UserRating> ratingHistory)
        {
            if (ratingHistory.Count < 2) { return null;}
            return ratingHistory.OrderByDescending(h=>h.LastGameDate).FirstOrDefault(h => h.LastGameDate.Date < DateTime.Today.Date)
                   ?? ratingHistory.OrderBy(h=>h.LastGameDate).FirstOrDefault(h => h.LastGameDate.Date == DateTime.Today.Date);
        }

        public static UserRating TodaysRating(List<UserRating> ratingHistory)
        {
            return ratingHistory.OrderByDescending(h=>h.LastGameDate).FirstOrDefault();
        }

        public static decimal GetTrend(float previousRating, float currentRating)
        {
            // Returns the difference rounded to a whole number away from zero. For example, 1500
            // to 1512.5 gives 13, and the reverse gives -13.
            return Math.Round((decimal)(currentRating - previousRating), 0, MidpointRounding.AwayFromZero);
        }

        public static float HighestRating(List<UserRating> ratings)
        {
            // An empty list yields 0, and LowestRating below behaves the same way.
            var rating = ratings.OrderByDescending(r => r.Rating).FirstOrDefault();
            if(rating != null)
                return rating.Rating;
            return 0;
        }

        public static float LowestRating(List<UserRating> ratings)
        {
            var rating = ratings.OrderBy(r => r.Rating).FirstOrDefault();
            if (rating != null)
                return rating.Rating;
            return 0;
        }
    }
}
