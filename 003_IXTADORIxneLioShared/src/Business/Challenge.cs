/*
 * Extends the competition fields with a string id serialized under the key id.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class Challenge : BaseCompetition
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        
    }
}
