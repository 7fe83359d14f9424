/*
 * Time-limited events defined by fixed UTC start and end times. StaticEvents holds the list, and
 * every lookup goes through GetStaticEvent, which ignores events outside their window.
 * ProductEvent extends an event with a product match and a schedule. The schedule picks an offer
 * key from the hours elapsed since start and spaces repeated overlays at least six hours apart. It
 * also builds the subtitle key and the remaining count from the time left.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;

namespace IXTADOR.IxneLio.Shared.Model {
    public enum StaticEventType {
        JALNETRO, ProductOffer
    }

    public static class StaticEvents {
        public static readonly StaticEvent[] Events = {
            new StaticEvent(StaticEventType.JALNETRO, new DateTime(2019, 3, 21, 16, 0, 0, DateTimeKind.Utc), new DateTime(2019, 4, 22, 0, 0, 0, DateTimeKind.Utc)),
            new ProductEvent(ProductTypes.AdFree, new DateTime(2019, 3, 21, 16, 0, 0, DateTimeKind.Utc), new DateTime(2019, 3, 28, 16, 0, 0, DateTimeKind.Utc))
        };

        private static List<StaticEvent> ActiveStaticEvents
        {
            get => Events.Where(se => se.IsActive()).ToList();
        }

        private static StaticEvent GetStaticEvent(StaticEventType type)
        {
            // The first event of that type that is active now wins. Outside every window of that
            // type the result is null.
            return Events.FirstOrDefault(e => e.EventType == type && e.IsActive());
        }

        public static bool IsJALNETRO
        {
            get => GetStaticEvent(StaticEventType.JALNETRO) != null;
        }

        public static ProductEvent GetProductEvent()
        {
            return GetStaticEvent(StaticEventType.ProductOffer) as ProductEvent;
        }

        private static double HoursLeft(StaticEventType type)
        {
            var evt = GetStaticEvent(type);
            // The value -1 marks "no active event". An active event always has End at or after
            // now, so its hours left are never negative.
            return evt == null ? -1 : evt.HoursLeft();
        }

        public static bool? EndsInLessThanADay(StaticEventType type)
        {
            var hoursLeft = HoursLeft(type);
            if (hoursLeft < 0) {
                return null;
            }

            // With 30 hours left this returns false, with 24 it returns true, and with no active
            // event it returns null.
            return hoursLeft <= 24;
        }
    }

    public class StaticEvent {
        public readonly StaticEventType EventType;
        readonly DateTime Start;
        readonly DateTime End;

        public StaticEvent(StaticEventType eventType, DateTime start, DateTime end)
        {
            this.EventType = eventType;
            this.Start = start;
            this.End = end;
        }

        public bool IsActive()
        {
            var now = DateTime.UtcNow;

            // Both ends are inclusive. HoursLeft is negative after End, and HoursActive is
            // negative before Start.
            return (now >= Start && now <= End);
        }

        public double HoursLeft()
        {
            return (End - DateTime.UtcNow).TotalHours;
        }

        public double HoursActive()
        {
            return (DateTime.UtcNow - Start).TotalHours;
        }
    }

    public class ProductEvent : StaticEvent {
        private readonly String ProductId;
        private readonly ProductTypes? ProductType;
        private readonly String productOfferKey = "KeyShowProductOffer_{0}";
        private readonly int[] hoursInterval = { 72, 48, 24 };

        /// <summary>
        /// Each constructor sets only one of ProductId or ProductType. The other stays null.
        /// </summary>
        public ProductEvent(String productId, DateTime start, DateTime end) :
           base(StaticEventType.ProductOffer, start, end)
        {
            this.ProductId = productId;
        }

        public ProductEvent(ProductTypes productType, DateTime start, DateTime end) :
            base(StaticEventType.ProductOffer, start, end)
        {
            this.ProductType = productType;
        }

        private double GetMinIntervalTime()
        {
            // The smallest interval, 24 hours, times 0.25 gives a 6-hour minimum gap between
            // overlays.
            return hoursInterval.Min() * 0.25;
        }

        public LocalizedProduct GetProduct(IProductStore productStore)
        {
            if (productStore == null) {
                return null;
            }
            var products = productStore.Get();

            if (products == null) {
                return null;
            }

            // A ProductType match is checked first. If it fails, the product matches only by
            // ProductId, and only when an id is set. A null store, a null product list or no match
            // all give null.
            return products.FirstOrDefault(p => {
                if (ProductType != null) { 
                    if (p.ProductType == ProductType) {
                        return true; 
                    }
                }

                if (!String.IsNullOrEmpty(this.ProductId)) {
                    return p.Id == ProductId;
                }
            
                return false;
            });
        }

        public String ProductOfferKey
        {
            get {
                var hoursActive = HoursActive();
                var threshold = 0;
                // The intervals stack into windows of 0–72, 72–120 and 120–144 hours active. For
                // example, 100 hours gives acc 72 and threshold 120, so the key is
                // "KeyShowProductOffer_1". The bounds are exclusive, so exactly 72 hours matches
                // no window, and anything past 144 hours yields null.
                for (var i = 0; i < hoursInterval.Length; i++) {
                    
                    int hour = hoursInterval[i];
                    var acc = threshold;
                    threshold += hour;
                    if (hoursActive > acc && hoursActive < threshold) {
                        return String.Format(productOfferKey, i);
                    }
                }
                return null;
            }
        }

        public String GetProductOfferKey(String timeSinceLastOverlay, long now)
        {
            var key = ProductOfferKey;
            var minIntervalTime = (long) GetMinIntervalTime();

            if (String.IsNullOrEmpty(key)) {
                return null;
            }

            // The 6-hour gap becomes 21600, so now and the stored value are compared in seconds.
            // With a stored 1000 and a now of 30000, the 29000 elapsed exceeds 21600 and the key
            // is returned. A missing stored value also returns the key, and an unparsable one
            // returns null.
            var timeInSeconds = minIntervalTime * 3600;
            if (String.IsNullOrEmpty(timeSinceLastOverlay) || (Int64.TryParse(timeSinceLastOverlay, out long lastOverlayTime) && (now - lastOverlayTime) > timeInSeconds)) { return key; };
            
            return null;
        }

        public struct ProductEventParams {
            public String Key;
            public int Time;
        }

        public ProductEventParams? GetOverlayParams()
        {
            // This will be wrong in 1 second - but we don't care
            var hoursLeft = HoursLeft();
            var hoursInDay = 24;
            var twoDays = hoursInDay * 2;

            // A result is always returned, never null. With more than 48 hours left, Time is whole
            // days: 60.5 hours is cast to 60, then 60 / 24 gives 2. Otherwise Time is truncated
            // hours, for example 30.7 gives 30.
            return new ProductEventParams {
                Key = hoursLeft > twoDays ? "SurpriseOfferSubtitle" : "SurpriseOfferSubtitle2",
                Time = hoursLeft > twoDays ? (int) hoursLeft / hoursInDay : (int) hoursLeft
            };
        }
    }
}
