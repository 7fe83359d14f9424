/*
 * Service result holding a JSON list of social bell notifications and a timestamp. The constructor
 * starts the list empty and Timestamp at DateTime.MinValue, so both have values before any JSON is
 * read.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class NotificationResult : ServiceResult
    {
        public NotificationResult() 
        {
            Notifications = new List<SocialBellNotification>();
            Timestamp = new DateTime();
        }

        [JsonProperty(PropertyName = "notifications")]
        public List<SocialBellNotification> Notifications { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
