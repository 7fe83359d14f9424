/*
 * Result payload carrying a previous and a current connection status on top of the ServiceResult
 * base. The constructor presets both to Undefined, so a response that omits either field reads
 * Undefined rather than whatever enum value 0 maps to.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ConnectionStatusRequestResult : ServiceResult
    {
        public ConnectionStatusRequestResult()
        {
            previousStatus = UserConnectionStatus.Undefined;
            currentStatus = UserConnectionStatus.Undefined;
        }

        [JsonProperty(PropertyName = "previousStatus")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus previousStatus { get; set; }

        [JsonProperty(PropertyName = "currentStatus")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus currentStatus { get; set; }
    }
}
