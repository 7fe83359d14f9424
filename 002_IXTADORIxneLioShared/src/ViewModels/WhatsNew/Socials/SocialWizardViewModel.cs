/*
 * Runs the community tutorial wizard from a shared wizard state. It builds a queue of
 * dialog-showing actions: intro pages while the intro is unplayed, then a privacy dialog while
 * privacy is unplayed and a user is signed in. Each dialog reports a bool to StepComlpeted, and a
 * true result advances the queue in the base class. Setting WizardShown to true records in the
 * state which part was played, and RefreshWizardQueue rebuilds the queue from the current state.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Services.SocialsWizard;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials
{
    public class SocialWizardViewModel : WizardViewModelBase
    {
        private readonly ISocialMediaWizardState socialMediaWizardState;

        private IEnumerable<Action> wizardQueue;

        /// <summary>
        /// Reads as shown whenever the state says nothing should play.
        /// </summary>
        public override bool WizardShown
        {
            get
            {
                return !socialMediaWizardState.State.ShouldPlay;
            }
            // Assigning false does nothing.
            set
            {
                if (value)
                {
                    // With a signed-in user and both parts unplayed, the full run is recorded.
                    // Otherwise only privacy or only the intro is recorded. Without a user,
                    // privacy stays unplayed.
                    if (!socialMediaWizardState.State.PrivacyShown && !socialMediaWizardState.State.IntroShown && AuthenticationContext.User != null)
                    {
                        socialMediaWizardState.WizardFullPlayed();
                        return;
                    }
                    if (!socialMediaWizardState.State.PrivacyShown && AuthenticationContext.User != null)
                    {
                        socialMediaWizardState.WizardPrivacyPlayed();
                        return;
                    }
                    if (!socialMediaWizardState.State.IntroShown)
                    {
                        socialMediaWizardState.WizardIntroPlayed();
                    }
                }
            }
        }

        public override IEnumerable<Action> WizardQueue
        {
            get
            {
                return wizardQueue;
            }
        }

        public SocialWizardViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IUserSettingsService userSettingsService,
            ISocialMediaWizardState socialMediaWizardState)
            : base(dialogService, authenticationContext, userSettingsService)
        {
            this.socialMediaWizardState = socialMediaWizardState;
            RegisterCallback<bool>(r => StepComlpeted(r));
            // The queue is built once here. When ShouldPlay is false, BuildQueue returns the
            // field, which is still null at this point.
            wizardQueue = BuildQueue();
        }

        IEnumerable<Action> BuildQueue()
        {
            if (socialMediaWizardState.State.ShouldPlay)
            {
                var newQueue = new List<Action>();
                // The third intro page is marked last when no privacy dialog follows it, that is,
                // when there is no user or privacy was already shown. Its button then shows the
                // closing text.
                if (!socialMediaWizardState.State.IntroShown)
                    newQueue.AddRange(new Action[]
                    {
                        () => ShowDialog<WhatsNewSocialsDialogViewModel, bool>(res => StepComlpeted(res), new WhatsNewSocialsDialogViewModel.WhatsNewSocialNavigationBundle("CommunityTutorialTitle01", "CommunityTutorialText01", false)), 
                        () => ShowDialog<WhatsNewSocialsDialogViewModel, bool>(res => StepComlpeted(res), new WhatsNewSocialsDialogViewModel.WhatsNewSocialNavigationBundle("ProfileRating", "CommunityTutorialText02", false)), 
                        () => ShowDialog<WhatsNewSocialsDialogViewModel, bool>(res => StepComlpeted(res), new WhatsNewSocialsDialogViewModel.WhatsNewSocialNavigationBundle("ProfileAchievements", "CommunityTutorialText03", (AuthenticationContext.User == null || socialMediaWizardState.State.PrivacyShown)))
                    });
                // The privacy dialog is appended after any intro pages, so it always comes last in
                // the queue.
                if (!socialMediaWizardState.State.PrivacyShown && AuthenticationContext.User != null)
                    newQueue.AddRange(new Action[]
                        { () => ShowDialog<WhatsNewPrivacyDialogViewModel, bool>(res => StepComlpeted(res)) }
                    );
                return newQueue;
            }

            return wizardQueue;
        }

        /// <summary>
        /// Call this after the wizard state or the signed-in user changes, so the next StartWizard
        /// walks an up-to-date queue.
        /// </summary>
        public void RefreshWizardQueue()
        {
            wizardQueue = BuildQueue();
        }
    }
}
