/*
 * Produces promotional settings from a list of user events, turning a null list into an empty one.
 * Each call writes fixed values into one shared static object and returns that object: ads-free on
 * and purchase-free off.
 */
using System.Collections.Generic;
using System.Linq;

using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class PromotionalEventSettings
    {
        public static IPromotionalEventSettings Get(IEnumerable<UserEvent> events)
        {
            if (events == null) {
                events = Enumerable.Empty<UserEvent> ();
            }
            // The two updates write into the shared instance before it is returned. Any caller
            // still holding an earlier result sees the new values too.
            UpdateEventsAdsFree (events);
            UpdateEventsIsPurchaseFree (events);

            // The same object is returned on every call, so callers share it rather than getting
            // their own copy.
            return _eventSettings;
        }

        static void UpdateEventsAdsFree (IEnumerable<UserEvent> cachedEvents)
        {
            _eventSettings.IsAdsFree = true;
        }

        static void UpdateEventsIsPurchaseFree (IEnumerable<UserEvent> cachedEvents)
        {
            _eventSettings.IsPurchaseFree = false;
        }

        /// <summary>
        /// The class is private and nested, so code outside can reach it only through
        /// IPromotionalEventSettings, although its setters are public.
        /// </summary>
        class EventSettings : IPromotionalEventSettings {
            private bool isAdsFree;
            private bool isPurchaseFree;

            public bool IsAdsFree {
                get {
                    return isAdsFree;
                }
                set {
                    isAdsFree = value;
                }
            }

            public bool IsPurchaseFree {
                get {
                    return isPurchaseFree;
                }
                set {
                    isPurchaseFree = value;
                }
            }
        }



        /// <summary>
        /// The static initializer creates the instance once per type, before any Get call uses it.
        /// </summary>
        private static EventSettings _eventSettings = new EventSettings ();
    }


}
