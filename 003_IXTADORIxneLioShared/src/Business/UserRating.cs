/*
 * One rating record read from JSON with snake_case keys. RatingResult groups these by the date
 * part of LastGameDate and copies only LastGameDate and Rating into its daily points.
 */
using System;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserRating
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "user_id")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "game_type")]
        public int GameType { get; set; }

        [JsonProperty(PropertyName = "rating")]
        public float Rating { get; set; }

        [JsonProperty(PropertyName = "rd")]
        public float Rd { get; set; }

        [JsonProperty(PropertyName = "last_game_date")]
        public DateTime LastGameDate { get; set; }
    }
}
