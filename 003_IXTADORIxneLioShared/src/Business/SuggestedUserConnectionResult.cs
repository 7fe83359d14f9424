/*
 * Adds a suggestion type, read from an integer JSON value, to UserConnectionResult. Per
 * EnumConverter, unknown numbers become 0 and a null value throws.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class SuggestedUserConnectionResult : UserConnectionResult
    {
        [JsonProperty(PropertyName = "suggestedSocialConnectionType")]
        [JsonConverter(typeof(SuggestedSocialConnectionTypeEnumConverter))]
        public SuggestedSocialConnectionType SuggestedSocialConnectionType { get; set; }
    }
}
