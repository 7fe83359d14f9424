/*
 * Request for game stats, carrying a user id, a challenge id, an on-behalf-of user id and the base
 * liveEventVersion.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserGameStatsRequest :  BaseApiRequest
    {
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "challengeId")]
        public string ChallengeId { get; set; }

        [JsonProperty(PropertyName = "onBehalfOfUserId")]
        public string OnBehalfOfUserId { get; set; }        
    }
}
