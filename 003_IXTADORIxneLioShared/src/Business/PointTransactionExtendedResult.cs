/*
 * Extends a points transaction with the user's rating before and after, plus a list of
 * achievements, all read from JSON.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class PointTransactionExtendedResult : PointsTransaction
    {
        [JsonProperty(PropertyName = "oldRating")]
        public UserRating OldRating { get; set; }

        [JsonProperty(PropertyName = "rating")]
        public UserRating Rating { get; set; }

        [JsonProperty(PropertyName = "achievements")]
        public List<Achievement> Achievements { get; set; }

        /// <summary>
        /// A public field without JsonProperty. It starts at -1 until set.
        /// </summary>
        public int StatusCode = -1;
    }
}
