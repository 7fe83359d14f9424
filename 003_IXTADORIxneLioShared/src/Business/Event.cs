/*
 * JSON model for an event, extending BaseCompetition and mapping each property to the wire name
 * given in its JsonProperty attribute. Newtonsoft uses those names when reading and writing, so C#
 * property names can change without touching the JSON, while changing an attribute name changes
 * the key.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
	public class Event : BaseCompetition
	{
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		[JsonProperty(PropertyName = "eventCategory")]
		public int EventCategory { get; set; }

		[JsonProperty(PropertyName = "url")]
		public string Url { get; set; }

        [JsonProperty(PropertyName = "downloadurl")]
        public string DownloadUrl { get; set; }

        [JsonProperty(PropertyName = "countryCodes")]
        public string CountryCodes { get; set; }

        /// <summary>
        /// The property name stands as written; the JSON key is "organizer", taken from the
        /// attribute.
        /// </summary>
        [JsonProperty(PropertyName = "organizer")]
        public string Organzier { get; set; }

        [JsonProperty(PropertyName = "allowAds")]
        public bool AllowAds { get; set; }

        [JsonProperty(PropertyName = "allowPurchase")]
        public bool AllowPurchase { get; set; }

		[JsonProperty(PropertyName = "toptext")]
		public string TopText { get; set; }

        [JsonProperty(PropertyName = "bottomtext")]
        public string BottomText { get; set; }

        [JsonProperty(PropertyName = "googleplayurl")]
        public string GooglePlayUrl { get; set; }

        [JsonProperty(PropertyName = "googleplaybrowserurl")]
        public string GooglePlayBrowserUrl { get; set; }

        [JsonProperty(PropertyName = "imageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Nullable, so a missing or null value stays null instead of becoming 0; EventType below
        /// works the same way, unlike EventCategory, which falls back to 0.
        /// </summary>
        [JsonProperty(PropertyName = "highScoreListSize")]
        public int? HighScoreListSize { get; set; }

        [JsonProperty(PropertyName = "joinButtonText")]
        public string JoinButtonText { get; set; }

        [JsonProperty(PropertyName = "registerText")]
        public string RegisterText { get; set; }

        [JsonProperty(PropertyName = "registeredText")]
        public string RegisteredText { get; set; }

        [JsonProperty(PropertyName = "urlText")]
        public string UrlText { get; set; }

        [JsonProperty(PropertyName = "eventType")]
        public int? EventType { get; set; }
    }
}
