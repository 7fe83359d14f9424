/*
 * JSON model for a news feed item, implementing IFeedItem, with every property mapped to a lower
 * camel-case JSON key.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class NewsFeed : IFeedItem
    {
        /// <summary>
        /// Every string starts as empty rather than null, so properties absent from incoming JSON
        /// or never assigned read as ""; an explicit JSON null still overwrites them with null.
        /// </summary>
        public NewsFeed()
        {
            Id = "";
            TwitterId = "";
            TwitterStrId = "";
            Author = "";
            Text = "";
            Media = "";
            Date = "";
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "twitterId")]
        public string TwitterId { get; set; }

        [JsonProperty(PropertyName = "twitterStrId")]
        public string TwitterStrId { get; set; }

        [JsonProperty(PropertyName = "author")]
        public string Author { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "media")]
        public string Media { get; set; }

        [JsonProperty(PropertyName = "date")]
        public string Date { get; set; }
    }
}
