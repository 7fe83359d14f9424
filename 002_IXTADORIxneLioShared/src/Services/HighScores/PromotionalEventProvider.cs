/*
 * Keeps a list of promotional user events in memory and in storage, and refreshes it from the
 * event service when the last successful refresh is older than a given age. The constructor loads
 * the stored list and its timestamp. GetCurrentEventSettings and GetEvents compare that timestamp
 * with the age and, when the network is available, await one shared refresh task. The refresh
 * fetches upcoming and ongoing events, copies the signed-in user's participation and category onto
 * matching ones, then stores the list and a new timestamp. A failed refresh is logged, and the
 * previous list and timestamp stay in place.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using Newtonsoft.Json;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class PromotionalEventProvider : IPromotionalEventProvider
    {
        private const string LastUpdateFromServerKey = "PromotionalEventProvider.LastUpdateFromServer";
        /// <summary>
        /// This single-event entry is read only when no list is stored, so such stored data still
        /// yields a one-element list.
        /// </summary>
        private const string ObsoleteCachedEventKey = "PromotionalEventProvider.CachedEvent";
        private const string CachedEventsKey = "PromotionalEventProvider.CachedEvents";
        
        private readonly IService<EventService> eventService;
        private readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;
        private readonly IAuthenticationContext authenticationContext;
        private readonly IDataStorage storage;
        private IEnumerable<UserEvent> cachedEvents;
        private DateTime? lastUpdateFromServer;
        /// <summary>
        /// Holds the refresh in progress, or null when none is running. It is read and written only
        /// under updateFromServerSyncRoot.
        /// </summary>
        private Task updateFromServerTask;
        private readonly object updateFromServerSyncRoot = new object();

        public IPromotionalEventSettings CurrentEventsSettings => PromotionalEventSettings.Get(cachedEvents);

        public PromotionalEventProvider(EventService eventService,INetworkConnectionStatusProvider networkConnectionStatusProvider, IAuthenticationContext authenticationContext,
            IDataStorage storage)
        {
            this.eventService = new Service<EventService>(eventService);
            this.networkConnectionStatusProvider = networkConnectionStatusProvider;
            this.authenticationContext = authenticationContext;
            this.storage = storage;
            cachedEvents = this.storage.GetStoredObject<IEnumerable<UserEvent>>(CachedEventsKey);

            if (cachedEvents == null)
            {
                var cachedEvent = this.storage.GetStoredObject<UserEvent>(ObsoleteCachedEventKey);
                cachedEvents = cachedEvent != null ? new[] { cachedEvent } : new List<UserEvent>();
            }

            // Null when no refresh has succeeded yet, which forces a refresh on the first call.
            lastUpdateFromServer = this.storage.GetStoredObject<DateTime?>(LastUpdateFromServerKey);
        }

        public async Task<IPromotionalEventSettings> GetCurrentEventSettings(TimeSpan timeSpan = new TimeSpan())
        {
            // A caller that passes nothing, or an explicit zero, gets a maximum age of one day.
            if (timeSpan.Equals(new TimeSpan()))
            {
                timeSpan = TimeSpan.FromDays(1);
            }

            // Example: with a last refresh at 08:00 UTC and a one-day age, a refresh starts once
            // UtcNow passes 08:00 the next day. When offline, UpdateAsync does nothing and the
            // cached settings are returned.
            if (!lastUpdateFromServer.HasValue || lastUpdateFromServer.Value.Add(timeSpan) < DateTime.UtcNow)
            {
                await UpdateAsync();
            }

            return CurrentEventsSettings;
        }

        private async Task UpdateAsync()
        {
            if (networkConnectionStatusProvider.IsNetworkAvailable())
            {
                await UpdateFromServerSynchronized();
            }
        }

        public async Task<IEnumerable<UserEvent>> GetEvents(TimeSpan timeSpan = new TimeSpan())
        {
            if (timeSpan.Equals(new TimeSpan()))
            {
                timeSpan = TimeSpan.FromDays(1);
            }

            // Here the network is checked before staleness; when offline, the stale cached list is
            // returned.
            if (networkConnectionStatusProvider.IsNetworkAvailable()
                && (!lastUpdateFromServer.HasValue || lastUpdateFromServer.Value.Add(timeSpan) < DateTime.UtcNow))
            {
                await UpdateFromServerSynchronized();
            }
            return cachedEvents;
        }

        private Task UpdateFromServerSynchronized()
        {
            lock (updateFromServerSyncRoot)
            {
                if (updateFromServerTask == null)
                {
                    // Concurrent callers receive the same task. The continuation clears the field
                    // under the same lock once the fetch ends, so the next stale call starts a new
                    // fetch.
                    updateFromServerTask = UpdateFromServer().ContinueWith(
                        t =>
                        {
                            lock (updateFromServerSyncRoot)
                            {
                                updateFromServerTask = null;
                            }
                        });
                }

                return updateFromServerTask;
            }
        }

        private async Task UpdateFromServer()
        {
            try
            {
                // cachedEvents is replaced only after the fetch returns. An exception skips both
                // storage writes and the timestamp update, so the next call retries.
                cachedEvents = await FetchEventsFromServer();
                storage.UpdateStoredObject(CachedEventsKey, cachedEvents);
                lastUpdateFromServer = DateTime.UtcNow;
                storage.UpdateStoredObject(LastUpdateFromServerKey, lastUpdateFromServer);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to fetch user events from the server");
            }
        }

        private async Task<IEnumerable<UserEvent>> FetchEventsFromServer()
        {
            EventResult eventResult = null;
            IEnumerable<UserEvent> existingEvents = Enumerable.Empty<UserEvent>();
            var events = new List<UserEvent>();
            // The user's own events are requested only when someone is signed in. Otherwise
            // existingEvents stays empty and no participation is copied.
            if (authenticationContext.User != null)
            {
                eventResult = await eventService.Invoke(s => s.UserEvents());
                if (eventResult != null && eventResult.UserEvents != null)
                {
                    existingEvents = eventResult.UserEvents;
                }
            }

            var allEventsResult = await eventService.Invoke(s => s.AllEvents());

            if (allEventsResult != null && allEventsResult.UpcomingEvents != null)
                events.AddRange(allEventsResult.UpcomingEvents.Select(e => e.ConvertToUserEvent()));

            if (allEventsResult != null && allEventsResult.OngoingEvents != null)
                events.AddRange(allEventsResult.OngoingEvents.Select(e => e.ConvertToUserEvent()));

            // Each user event updates the first fetched event with the same Id; user events with
            // no match are dropped. Example: user event 5 with Participating true marks ongoing
            // event 5 as participating.
            foreach (var userEvent in existingEvents)
            {
                var existingEvent = events.FirstOrDefault(e => e.Id.Equals(userEvent.Id));

                if (existingEvent != null)
                {
                    existingEvent.Participating = userEvent.Participating;
                    existingEvent.EventCategory = userEvent.EventCategory;
                }
            }

            return events.ToArray();
        }
    }
}
