/*
 * Carries lists of ongoing and upcoming events plus ad and purchase flags. The constructor starts
 * both lists empty and both flags true, so callers only add events or clear flags.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class AllEventsResult : ServiceResult
    {

        public AllEventsResult() : base()
        {
            OngoingEvents = new List<Event>();
            UpcomingEvents = new List<Event>();
            AllowAds = true;
            AllowPurchase = true;

        }

        public List<Event> OngoingEvents { get; set; }
        public List<Event> UpcomingEvents { get; set; }
        public bool AllowAds { get; set; }
        public bool AllowPurchase { get; set; }
    }
}
