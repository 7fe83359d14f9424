/*
 * Keeps the signed-in user's profile as separate string entries in a key-value store. Get rebuilds
 * a UserProfile from these entries, or returns null when no user is signed in. Save writes every
 * field and then awaits each registered observer in turn.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Extensions;
using System.Threading.Tasks;
using System.Globalization;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserProfileStore : IUserProfileStore
    {
        private readonly IKeyValueStore keyValueStore;
        private readonly IAuthenticationContext authenticationContext;
        private readonly List<IUserProfileStoreObserver> observers = new List<IUserProfileStoreObserver>();
        public UserProfileStore(IKeyValueStore keyValueStore, IAuthenticationContext authenticationContext)
        {
            this.keyValueStore = keyValueStore;
            this.authenticationContext = authenticationContext;
        }

        public UserProfile Get()
        {
            if (authenticationContext.User == null)
            {
                return null;
            }

            // Despite the key name, this entry holds the full birth DateTime in invariant format.
            string yearFromStore = keyValueStore.Get("KeyProfileYear");

            DateTime? date = null;
            DateTime parsedDate;

            // An empty or unparseable value leaves the birth date null instead of throwing.
            if (!string.IsNullOrEmpty(yearFromStore)
                && DateTime.TryParse(yearFromStore, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                date = parsedDate;
            }


            // Missing entries become empty strings. Privacy is false when absent, and bool.Parse
            // reads the True or False text that Save writes but throws on anything else.
            return new UserProfile(
                keyValueStore.Get("KeyProfileNickname") ?? string.Empty,
                keyValueStore.Get("KeyProfileEmail") ?? string.Empty,
                keyValueStore.Get("KeyProfileCountry") ?? string.Empty,
                keyValueStore.Get("KeyProfileImageUrl") ?? string.Empty,
                date,
                keyValueStore.Get("KeyProfileGender") ?? string.Empty,
                keyValueStore.Get("KeyProfilePrivacy").IsNullOrEmpty() ? false : bool.Parse(keyValueStore.Get("KeyProfilePrivacy"))
            );
        }

        public async Task Save(UserProfile profile)
        {
            keyValueStore.Set("KeyProfileNickname", profile.Nickname);
            keyValueStore.Set("KeyProfileEmail", profile.Email);
            keyValueStore.Set("KeyProfileImageUrl", profile.ImageUrl);
            keyValueStore.Set("KeyProfileCountry", profile.CountryCode);
            keyValueStore.Set("KeyProfileGender", profile.Gender);
            // A null birth date is stored as empty text, which Get reads back as null.
            var birthTimeAsYear = (profile.BirthDate == null) ? String.Empty : profile.BirthDate.Value.ToString(CultureInfo.InvariantCulture);
            keyValueStore.Set("KeyProfileYear", birthTimeAsYear);
            keyValueStore.Set("KeyProfilePrivacy", profile.IsPrivate.ToString());

            await OnUserProfileUpdated(profile);
        }

        private async Task OnUserProfileUpdated(UserProfile profile)
        {
            foreach (var observer in observers)
            {
                // Runs observers in registration order, so one that throws skips the rest and
                // faults the Save task.
                await observer.OnUserProfileUpdated(profile);
            }
        }

        public void AddObserver(IUserProfileStoreObserver observer)
        {
            // Has no duplicate check, so an observer added twice is notified twice per save.
            observers.Add(observer);
        }
    }
}
