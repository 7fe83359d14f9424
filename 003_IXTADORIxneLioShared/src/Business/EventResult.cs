/*
 * Wraps a user's events in a service result and splits them by country and participation.
 * EventRules gathers the events the user takes part in for a country and turns off ads or
 * purchases when any of them disallows it. AvailableEvents returns the events for that country
 * that the user does not take part in. UserEvent matches a country against a comma-separated code
 * list by exact string equality.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class EventResult : ServiceResult
    {

        public EventResult()
        {
            UserEvents = new List<UserEvent>();
        }

        [JsonProperty(PropertyName = "userEvents")]
        public List<UserEvent> UserEvents { get; set; }


        /// <summary>
        /// Both flags start true and only ever turn false, so one participating event with AllowAds
        /// false disables ads for the whole result. With no matching events, both flags stay true
        /// and the list is empty.
        /// </summary>
        public UserEventRules EventRules(string countryCode)
        {
            UserEventRules rules = new UserEventRules();
            rules.allowAds = true;
            rules.allowPurchase = true;
            rules.UserEvents = new List<UserEvent>();

            foreach (var e in UserEvents)
            {
                if (e.ValidCountry(countryCode) && e.Participating == true)
                {
                    if (!e.AllowAds)
                    {
                        rules.allowAds = false;
                    }
                    if (!e.AllowPurchase)
                    {
                        rules.allowPurchase = false;
                    }

                    rules.UserEvents.Add(e);
                }
            }

            return rules;
        }

        public List<UserEvent> AvailableEvents(string countryCode)
        {
            List<UserEvent> events = new List<UserEvent>();
            foreach (var e in UserEvents)
            {
                if (e.ValidCountry(countryCode) && e.Participating == false)
                {
                    events.Add(e);
                }
            }

            return events;
        }

    }

    public class UserEventRules
    {

        public bool allowAds { get; set; }
        public bool allowPurchase { get; set; }

        public List<UserEvent> UserEvents { get; set; }
    }

    public class UserEvent : Event
    {
        [JsonProperty(PropertyName = "participating")]
        public bool Participating { get; set; }


        /// <summary>
        /// A null CountryCodes yields no codes, so ValidCountry returns false. Split does not trim,
        /// so "DE, AT" yields " AT", which never equals "AT".
        /// </summary>
        string[] GetCountryCodes()
        {
            if (CountryCodes == null)
            {
                return new string[0];
            }
            return CountryCodes.Split(',');
        }

        public bool ValidCountry(string countryCode)
        {
            foreach (var code in GetCountryCodes())
            {
                if (code == countryCode)
                {
                    return true;
                }
            }
            return false;
        }


        public string ReadableStartDate()
        {
            return Start.ToString("dd.MM.yyyy");
        }

        public string ReadableEndDate()
        {
            return End.ToString("dd.MM.yyyy");
        }

    }
}
