/*
 * Server status payload with one flag, which stays false when the key is absent.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ServiceStatus
    {
        [JsonProperty(PropertyName = "disableAppActivation")]
        public bool DisableAppActivation { get; set; }
    }
}
