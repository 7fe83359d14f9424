/*
 * Request payload naming a user, a requested user and a requested connection status, plus
 * liveEventVersion from the base class.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ConnectionStatusRequest : BaseApiRequest
    {
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "requestedUserId")]
        public string RequestedUserId { get; set; }

        [JsonProperty(PropertyName = "requestedStatus")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus RequestedStatus { get; set; }

        /// <summary>
        /// A missing isResponse key leaves this false, the bool default.
        /// </summary>
        [JsonProperty(PropertyName = "isResponse")]
        public bool IsResponse { get; set; }
    }
}
