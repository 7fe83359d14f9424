using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Event outcome with the info object nested, unlike PointTransactionExtendedResult, which
    /// inherits PointsTransaction and is read flat.
    /// </summary>
    public class PointTransactionTorAntonResult : ServiceResult
    {
        /// <summary>
        /// An instance of the event result.
        /// </summary>
        [JsonProperty(PropertyName = "info")]
        public PointsTransaction Info { get; set; }

        /// <summary>
        /// Contains the user's previous rating before the event was completed.
        /// </summary>
        [JsonProperty(PropertyName = "oldRating")]
        public UserRating OldRating { get; set; }

        /// <summary>
        /// Contains the user's new rating after the event was completed.
        /// </summary>
        [JsonProperty(PropertyName = "rating")]
        public UserRating Rating { get; set; }

        /// <summary>
        /// A list of achievements.
        /// </summary>
        [JsonProperty(PropertyName = "achievements")]
        public List<Achievement> Achievements { get; set; }
    }
}
