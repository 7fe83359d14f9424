/*
 * Runs a five-step What's New wizard on WizardViewModelBase: the constructor fills a fixed queue
 * of actions, and each action opens one dialog view model and passes its bool result to
 * StepComlpeted. WizardShown is stored inverted in the ShowTutorial01 user setting, which is read
 * fresh on each get and saved on each set.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public class WhatsNewWizardViewModel : WizardViewModelBase
    {
        private readonly IEnumerable<Action> wizardQueue;

        public override bool WizardShown
        {
            // Example: ShowTutorial01 true means the wizard has not been shown yet, so this
            // returns false.
            get { return !userSettingsService.GetSettings().ShowTutorial01; }
            set
            {
                var settings = userSettingsService.GetSettings();
                // Writes the inverse, so setting WizardShown to true saves ShowTutorial01 as
                // false; settings are loaded first so that other fields are saved back unchanged.
                settings.ShowTutorial01 = !value;
                userSettingsService.SaveSettings(settings);
            }
        }

        public override IEnumerable<Action> WizardQueue { get { return wizardQueue; } }

        public WhatsNewWizardViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IUserSettingsService userSettingsService)
            : base(dialogService, authenticationContext, userSettingsService)
        {
            wizardQueue = new Action[]
                {
                    () => ShowDialog<WhatsNewDialogViewModel, bool>(res => StepComlpeted(res)),
                    () => ShowDialog<WhatsNewManaDialogViewModel, bool>(res => StepComlpeted(res)),
                    () => ShowDialog<WhatsNewHintsDialogViewModel, bool>(res => StepComlpeted(res)),
                    () => ShowDialog<WhatsNewUndoDialogViewModel, bool>(res => StepComlpeted(res)),
                    () => ShowDialog<WhatsNewMagnometersDialogViewModel, bool>(res => StepComlpeted(res)),
                };
        }
    }
}
