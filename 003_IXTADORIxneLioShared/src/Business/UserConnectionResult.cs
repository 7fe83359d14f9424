/*
 * Describes one user as listed among connections: id, name, image, points, country code,
 * suggestion type, the status and the reciprocated status.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserConnectionResult : ServiceResult
    {
        /// <summary>
        /// Strings start empty and both statuses start Undefined, and Json.NET overwrites only the
        /// members present in the JSON. A partly filled response therefore has no null strings, but
        /// an explicit null in the payload still replaces an empty string with null.
        /// </summary>
        public UserConnectionResult()
        {
            Id = "";
            Name = "";
            ImageUrl = "";
            Points = 0;
            CountryCode = "";
            Suggestiontype = "";
            Status = UserConnectionStatus.Undefined;
            ReciprocatedStatus = UserConnectionStatus.Undefined;
        }
        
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

        /// <summary>
        /// The JSON key is all lowercase, suggestiontype, unlike the camel case of the other keys,
        /// so it must be matched exactly.
        /// </summary>
        [JsonProperty(PropertyName = "suggestiontype")]
        public string Suggestiontype { get; set; }

        [JsonProperty(PropertyName = "status")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus Status { get; set; }

        [JsonProperty(PropertyName = "reciprocatedStatus")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus ReciprocatedStatus { get; set; }
    }
}
