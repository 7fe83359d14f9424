/*
 * Exposes a single online challenge that wraps the live challenge and the other services, all
 * built once in the constructor. UpdateAsync refreshes that challenge and then tells bound views
 * to re-read it.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Collections.Generic;

using Cirrious.MvvmCross.ViewModels;

using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;


namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class OnlineChallengeProvider : MvxNotifyPropertyChanged, IOnlineChallengeProvider
    {
        #region IOnlineChallengeProvider

        public IOnlineChallenge  CurrentChallenge { get { return currentChallange; }}

        public OnlineChallengeProvider(LiveChallenge liveChallenge, IEnumerable<OnlineLiveChallenge> onlineChallenges, IUserGameCenter gameCenter, IPromotionalEventProvider eventProvider, IAuthenticationContext authenticationContext, EventService eventService, IKeyValueStore userPreferences)
        {
            // The only place the challenge is created, so CurrentChallenge returns this same
            // instance for the provider's lifetime.
            currentChallange = new OnlineChallange(liveChallenge, gameCenter, eventProvider, authenticationContext, eventService, userPreferences);
        }


        public async Task UpdateAsync(UserProfile userProfile = null)
        {
            await currentChallange.Update(userProfile);

            // The notification is raised even though the reference is unchanged, so bindings
            // re-read the challenge's updated state. It runs only after the await completes, so
            // views never see a half-finished update.
            RaisePropertyChanged(() => CurrentChallenge);
            Log.Info("Refreshed CurrentChallenge: {0}", CurrentChallenge);
        }
        #endregion


        #region Data

        private OnlineChallange currentChallange;

        #endregion
    }
}
