/*
 * Tracks the social media wizard's WizardState through three calls that mark the intro, privacy
 * and full stages as played.
 */
namespace IXTADOR.IxneLio.Shared.Services.SocialsWizard
{
    public interface ISocialMediaWizardState
    {
        WizardState State { get; }
        void WizardIntroPlayed();
        void WizardPrivacyPlayed();
        void WizardFullPlayed();
    }
}
