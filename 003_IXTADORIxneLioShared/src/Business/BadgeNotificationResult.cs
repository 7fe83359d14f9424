/*
 * Service result carrying a badge count and a timestamp from JSON. The constructor sets Count to
 * -1 and Timestamp to DateTime.MinValue, so a count that is never filled in reads -1, not 0.
 */
using System;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class BadgeNotificationResult : ServiceResult
    {
        public BadgeNotificationResult()
        {
            Count = -1;
            Timestamp = new DateTime();
        }

        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
