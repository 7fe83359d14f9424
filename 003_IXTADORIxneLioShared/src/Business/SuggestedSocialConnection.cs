/*
 * JSON-mapped record for a suggested social connection. Unlike SuggestedUserConnectionResult, it
 * keeps SuggestionType as a raw string with no enum converter. Points is a plain integer.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class SuggestedSocialConnection
    {
        [JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "imageUrl")]
        public string ImageUrl { get; set; }
        
        [JsonProperty(PropertyName = "points")]
        public int Points { get; set; }

		[JsonProperty(PropertyName = "countryCode")]
		public string CountryCode { get; set; }
        
        [JsonProperty(PropertyName = "suggestionType")]
        public string SuggestionType { get; set; }
    }
}
