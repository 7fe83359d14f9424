/*
 * Tracks whether the social-media wizard's intro and privacy steps have been shown and whether the
 * wizard should play. The state is kept in memory, and each change is written to storage under one
 * key. The constructor loads the stored state, or falls back to a default in which nothing was
 * shown and the wizard should play. Marking any step played clears ShouldPlay. Sign-in or
 * registration sets it again unless both steps were already shown. Every change builds a new
 * WizardState instead of editing the current one.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.SocialsWizard
{
    public class SocialMediaWizardState : IAuthenticationContextObserver, ISocialMediaWizardState
    {
        private const string StoreKey = "WizardStateStoreKey";
        private readonly IDataStorage dataStore;

        public WizardState State { get; protected set; }

        public SocialMediaWizardState(IDataStorage dataStore)
        {
            this.dataStore = dataStore;
            // A missing stored state is treated as a first run, so Default marks the wizard to
            // play.
            var state = dataStore.GetStoredObject<WizardState>(StoreKey);
            if (state != null)
            {
                State = state;
            }
            else
            {
                State = WizardState.Default();
            }
        }

        public void WizardIntroPlayed()
        {
            // Keeps the current privacy flag as it is and clears ShouldPlay.
            State = new WizardState(true, State.PrivacyShown, false);
            dataStore.UpdateStoredObject(StoreKey, State);
        }

        public void WizardPrivacyPlayed()
        {
            State = new WizardState(State.IntroShown, true, false);
            dataStore.UpdateStoredObject(StoreKey, State);
        }

        public void WizardFullPlayed()
        {
            State = new WizardState(true, true, false);
            dataStore.UpdateStoredObject(StoreKey, State);
        }

        public async Task OnUserSignedIn(IUserIdentity user)
        {
            // Once both steps have been shown, sign-in changes nothing and ShouldPlay keeps its
            // current value.
            if (State.IntroShown && State.PrivacyShown)
            {
                return;
            }
            State = new WizardState(State.IntroShown, State.PrivacyShown, true);
            dataStore.UpdateStoredObject(StoreKey, State);
        }

        public async Task OnUserRegistered()
        {
            // Follows the same rule as sign-in: the wizard is re-armed only while at least one
            // step is still unseen.
            if (State.IntroShown && State.PrivacyShown)
            {
                return;
            }
            State = new WizardState(State.IntroShown, State.PrivacyShown, true);
            dataStore.UpdateStoredObject(StoreKey, State);
        }

        /// <summary>
        /// Sign-out, validation and invalidation leave the wizard state unchanged.
        /// </summary>
        public async Task OnUserSignedOut()
        {
        }

        public async Task OnUserValidated(IUserIdentity user)
        {
        }

        public async Task OnUserInvalidated(IUserIdentity user)
        {
        }
    }

    public class WizardState
    {
        /// <summary>
        /// Setters are protected, so outside code changes state only by constructing a new
        /// instance.
        /// </summary>
        public bool IntroShown { get; protected set; }
        public bool PrivacyShown { get; protected set; }
        public bool ShouldPlay { get; protected set; }

        public WizardState(bool introShown, bool privacyShown, bool shouldPlay)
        {
            IntroShown = introShown;
            PrivacyShown = privacyShown;
            ShouldPlay = shouldPlay;
        }

        /// <summary>
        /// Nothing has been shown yet, and the wizard should play.
        /// </summary>
        public static WizardState Default()
        {
            return new WizardState(false, false, true);
        }
    }
}
