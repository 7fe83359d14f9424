using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Contains a list of trophies that a player has won in a event.
    /// </summary>
    public class TrophyResult : ServiceResult
    {
        /// <summary>
        /// Defaults avoid nulls when the response leaves these keys out.
        /// </summary>
        public TrophyResult()
        {
            Trophies = new List<Trophy>();
            UserId = "";
        }

        /// <summary>
        /// List of trophies the player has won.
        /// </summary>
        [JsonProperty(PropertyName = "trophies")]
        public List<Trophy> Trophies { get; set; }

        /// <summary>
        /// UserId of the player.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }
    }
}
