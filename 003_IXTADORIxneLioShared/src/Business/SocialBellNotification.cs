/*
 * Describes one social bell notification read from JSON. The notification type and both connection
 * statuses are decoded from integers through the converters named in their attributes.
 */
using System;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class SocialBellNotification
    {
        [JsonProperty(PropertyName = "notificationType")]
        [JsonConverter(typeof(NotificationTypeEnumConverter))]
        public NotificationType NotificationType { get; set; }

        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

		[JsonProperty(PropertyName = "countryCode")]
		public string CountryCode { get; set; }

        [JsonProperty(PropertyName = "imageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Status and ReciprocatedStatus use the same converter type and enum. One holds this side
        /// of the connection and the other the reciprocated one.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus Status { get; set; }

        [JsonProperty(PropertyName = "reciprocatedStatus")]
        [JsonConverter(typeof(UserConnectionStatusEnumConverter))]
        public UserConnectionStatus ReciprocatedStatus { get; set; }

        /// <summary>
        /// Maps from the JSON key with a double-underscore prefix, not a plain name.
        /// </summary>
        [JsonProperty(PropertyName = "__updatedAt")]
        public DateTime UpdatedAt { get; set; }
    }
}
