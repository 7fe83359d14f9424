/*
 * Holds a user's rating history, age bracket and percentile from JSON. GetDailyRatings turns the
 * history into one point per day over the last 30 days. It keeps entries newer than 30 days, sorts
 * them newest first, groups them by calendar date and keeps the newest rating of each day. It then
 * pads both ends of the series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class RatingResult : ServiceResult
    {
        [JsonProperty(PropertyName = "ratings")]
        public List<UserRating> UserRatingHistory;

        [JsonProperty(PropertyName = "age_bracket")]
        public List<int> AgeBracket;

        [JsonProperty(PropertyName = "percentile")]
        public int Percentile;

        public RatingResult()
        {
            UserRatingHistory = new List<UserRating>();
            AgeBracket = new List<int>();
            Percentile = 0;
        }

        public List<UserRating> GetDailyRatings()
        {
            List<UserRating> ratingHistory = new List<UserRating>();

            if (UserRatingHistory != null && UserRatingHistory.Any())
            {
                // Grouping keeps the sorted order, so r.First() is that day's latest game. For
                // example, games rated 1500 at 09:00 and 1520 at 18:00 on one day give 1520.
                ratingHistory = (from h in UserRatingHistory 
                                 where h.LastGameDate > DateTime.UtcNow.Subtract(TimeSpan.FromDays(30))
                                 orderby h.LastGameDate descending 
                                 group h by h.LastGameDate.Date into r
                                 select new UserRating
                                 {
                                     LastGameDate = r.Key,
                                     Rating = r.First().Rating
                                 }).ToList();

                var first = ratingHistory.FirstOrDefault();
                if (first != null)
                {
                    // If the newest day is not today, a point for today is added at the front with
                    // that rating carried forward.
                    if (first.LastGameDate != DateTime.UtcNow.Date)
                    {
                        ratingHistory.Insert(0, new UserRating
                        {
                            LastGameDate = DateTime.UtcNow.Date,
                            Rating = first.Rating
                        });
                    }
                }

                var last = ratingHistory.LastOrDefault();
                if( last != null)
                {                    
                    // Grouped keys are midnight dates, but UtcNow minus 29 days keeps the time of
                    // day. This test is therefore true unless it runs exactly at midnight, and the
                    // oldest rating is then appended.
                    if (last.LastGameDate != DateTime.UtcNow.Subtract(TimeSpan.FromDays(29)))
                    {
                        ratingHistory.Add(new UserRating
                        {
                            LastGameDate = DateTime.UtcNow.Subtract(TimeSpan.FromDays(29)),
                            Rating = last.Rating
                        });
                    }
                }
            }

            return ratingHistory;
        }
    }
}
