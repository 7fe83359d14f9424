/*
 * JSON model linking a user to an event by their ids, with the participant's points; Active is
 * carried as a string, not a bool.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class EventParticipant
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "userid")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "eventid")]
        public string EventId { get; set; }

		[JsonProperty(PropertyName = "active")]
        public string Active { get; set; }


		[JsonProperty(PropertyName = "points")]
		public int Points { get; set; }
    }
}
