/*
 * Base for API requests, so every subclass also serializes the liveEventVersion field.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class BaseApiRequest
    {
        [JsonProperty(PropertyName = "liveEventVersion")]
        public string LiveEventVersion { get; set; }
    }
}
