/*
 * Links one OnlineEvent to the shared challenge and keeps the user's joined state in the key-value
 * store, under a key built from the event id, so the state survives the list being rebuilt. Update
 * must run with a profile to set the country code; without it IsActive is false and Join throws.
 * Join checks sign-in and activity, registers through the event service, then sets both the stored
 * flag and the event's flag. QualifyUser calls Join without awaiting and logs failures.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class ChallangeBase {}

    public class OnlineLiveChallenge : ChallangeBase, ILiveChallange
    {
        public Type ViewModelType
        {
            get
            {
                return typeof(KingOfChessViewModel);
            }
        }

        public readonly OnlineEvent Event;
        readonly IChallenge liveChallenge;
        readonly IKeyValueStore userPreferences;
        readonly IAuthenticationContext authenticationContext;
        readonly IService<EventService> eventService;

        public bool CanBeJoinedToLiveChallenge
        {
            get
            {
                return Event.IsAvailable && IsActive;
            }
        }

        public bool SupportsBaseDifficultiesOnly
        {
            get
            {
                return Event.IsPurchaseFree;
            }
        }
        /// <summary>
        /// The getter is true only when the stored value equals Boolean.TrueString. Assigning false
        /// writes null under the key.
        /// </summary>
        public bool IsUserQualified
        {
            get
            {
                return Boolean.Equals(userPreferences.Get("OnlineEvent-" + Event.Id + ".IsUserQualified"), Boolean.TrueString);
            }
            private set
            {
                userPreferences.Set("OnlineEvent-" + Event.Id + ".IsUserQualified", value ? Boolean.TrueString : null);
            }
        }

        public bool CanSubmitGame
        {
            get
            {
                return IsUserQualified || liveChallenge.CanSubmitGame;
            }
        }

        /// <summary>
        /// A missing country code always yields false. Otherwise the event must list that country
        /// and the current UTC time must fall inside its window.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (userCountryCode == null)
                    return false;

                return Event.IsAvailableIn(userCountryCode) && Event.IsAvailable;
            }
        }

        string userCountryCode;
        /// <summary>
        /// The ICountryHandler is resolved from the Mvx container at construction, so it must be
        /// registered before any instance is created.
        /// </summary>
        readonly ICountryHandler countryHandler = Cirrious.CrossCore.Mvx.Resolve<ICountryHandler>();

        public string[] CountryNames
        {
            get
            {
                return countryHandler.GetCountryList(Event.CountryCodes);
            }
        }

        public OnlineLiveChallenge(OnlineEvent onlineEvent, IChallenge liveChallenge, IAuthenticationContext authenticationContext , EventService eventService, IKeyValueStore userPreferences)
        {
            this.liveChallenge = liveChallenge;
            this.userPreferences = userPreferences;
            this.authenticationContext = authenticationContext;
            Event = onlineEvent;
            // The raw EventService is wrapped, and all calls go through Invoke.
            this.eventService = new Service<EventService>(eventService);
        }
        
        public async Task Join(string metadata = "")
        {
            if (authenticationContext.User == null)
                throw new InvalidOperationException("Anonymous users cannot join events.");

            // just a sanity check, UI shouldn't have allowed this.
            if (!IsActive)
                throw new InvalidOperationException("Cannot join an event that is not active.");

            var result = await eventService.Invoke(s => s.JoinEvent(Event.Id, metadata));
            
            // A null result and an unregistered result both become the same
            // ServiceOperationFailedException.
            if (result == null || !result.Registered)
                throw new ServiceOperationFailedException(new Literal("InternalError"));

            // Setting both flags keeps the stored preference and the wrapped event in agreement.
            IsUserQualified = Event.IsUserQualified = true;
        }

        /// <summary>
        /// A null profile clears the country code and leaves the stored flag untouched. A non-null
        /// profile overwrites the stored flag from the event, so a non-participating event clears a
        /// flag set earlier.
        /// </summary>
        public void Update(UserProfile userProfile)
        {
            Log.Info("Refreshing OnlineLive Challange...");

            if (userProfile == null)
            {
                userCountryCode = null;
                return;
            }

            userCountryCode = userProfile.CountryCode;
            IsUserQualified = Event.IsUserQualified;
        }

        public bool IsAdsFree
        {
            get
            {
                return Event.IsAdsFree;
            }
        }

        /// <summary>
        /// async void: an exception from Join, such as for a signed-out user, cannot be awaited by
        /// the caller, so it is caught and logged here.
        /// </summary>
        async public void QualifyUser()
        {
            try
            {
                await Join();
            }
            catch (Exception ex)
            {
                Log.Info("Joining OnlineLive Challange failed: " + ex.Message);
            }
        }
    }
}
