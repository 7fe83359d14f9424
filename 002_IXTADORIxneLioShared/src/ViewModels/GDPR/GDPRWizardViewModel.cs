/*
 * Runs a queue of GDPR consent dialogs, storing each answer locally as it arrives. Each dialog's
 * result goes to OnCompletion, which saves the setting without a remote sync and calls the base
 * class's StepCompleted. InitWizard must set the queue, the completion action and wizardShown
 * before StartWizardAsync is called, and WizardComplete invokes the stored completion action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public class GDPRWizardViewModel : BaseEnumerableDialogViewModel
    {
        private readonly IGDPRSettingsStore gdprStore;

        private Action wizardComplete;

        private readonly int? startDelay;

        private bool wizardShown;

        private IEnumerable<Action> wizardQueue;

        public GDPRWizardViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IGDPRSettingsStore gdprStore, int? delay = null) :
            base(dialogService, authenticationContext)
        {
            this.gdprStore = gdprStore;
            startDelay = delay;

            // Registers OnCompletion for GDPRDialogBoxResult results sent to this view model
            // itself, in addition to the callback each ShowDialog call passes.
            this.RegisterToVM(this);

            wizardQueue = new List<Action>();
            wizardComplete = null;
        }

        /// <summary>
        /// A delay given to the constructor replaces the base class's delay.
        /// </summary>
        protected override int Delay => startDelay ?? base.Delay;

        public void RegisterToVM(BaseViewModel baseViewModel) => baseViewModel.RegisterCallback<GDPRDialogBoxResult>(res => OnCompletion(res));

        public override bool WizardShown
        {
            get => wizardShown;

            set => wizardShown = value;
        }

        public override IEnumerable<Action> WizardQueue => wizardQueue;

        protected void OnCompletion(GDPRDialogBoxResult result)
        {
            // save users setting with no remote save.
            gdprStore.SaveUserSetting(result.Setting, result.Result, sync: false);

            // The newsletter answer is also saved as the EmailOptIn setting, with the same value.
            if (result.Setting == GDPRSetting.Newsletter)
                gdprStore.SaveUserSetting(GDPRSetting.EmailOptIn, result.Result, sync: false);

            // process next dialog in queue or sync settings with remote.
            StepCompleted(result.Result);
        }

        /// <summary>
        /// Replaces any previous queue and completion action.
        /// </summary>
        private void InitWizard(Action onComplete, IEnumerable<Action> queue)
        {
            wizardComplete = onComplete;
            wizardShown = false;
            wizardQueue = queue;
        }

        public void ShowSingleDialog(GDPRSetting setting, Action onComplete)
        {
            var queue = new List<Action>();

            switch (setting)
            {
                case GDPRSetting.PrivacyAndTerms:
                    queue.Add(ShowSignUpDialog);
                    break;
                case GDPRSetting.Newsletter:
                    queue.Add(ShowNewsletterDialog);
                    break;
            }

            // A setting other than PrivacyAndTerms or Newsletter gives an empty queue, so the
            // method returns without starting the wizard or running onComplete.
            if (!queue.Any())
                return;

            InitWizard(onComplete, queue);
            StartWizardAsync();
        }

        private void ShowLoginDialog() =>
            this.ShowDialog<GDPRPrivacyLoginDialogViewModel, GDPRDialogBoxResult>(res => OnCompletion(res));

        private void ShowSignUpDialog() =>
            this.ShowDialog<GDPRPrivacySignUpDialogViewModel, GDPRDialogBoxResult>(res => OnCompletion(res));

        private void ShowNewsletterDialog() =>
            this.ShowDialog<GDPRNewsletterDialogViewModel, GDPRDialogBoxResult>(res => OnCompletion(res));

        public void HandleGDPRSignedIn(Action onComplete = null)
        {
            // The completion action runs the caller's onComplete first and then syncs all settings
            // to the server.
            InitWizard(() =>
            {
                onComplete?.Invoke();

                // save temporary possible changess to wrong account to server 
                // this is needed in cases where user has closed the game before login finished.
                gdprStore.SyncSettings();
            },
            WizardSignedInQueue());

            // When the queue is empty the wrapped completion action is not run, so onComplete is
            // not invoked; settings are synced only if the store reports they need it.
            if (wizardQueue.Any())
            {
                StartWizardAsync();
                return;
            }

            if (gdprStore.NeedsSync())
                gdprStore.SyncSettings();
        }

        /// <summary>
        /// Without a signed-in user the queue is empty. The login dialog is added unless
        /// PrivacyAndTerms is exactly true, so both false and unset trigger it. The newsletter
        /// dialog is added only when Newsletter is unset, so privacy true and newsletter false give
        /// an empty queue.
        /// </summary>
        private IEnumerable<Action> WizardSignedInQueue()
        {
            var queue = new List<Action>();

            if (AuthenticationContext.User == null)
                return queue;

            var setting = gdprStore.GetUserSetting(GDPRSetting.PrivacyAndTerms);

            if (setting != true)
                queue.Add(ShowLoginDialog);

            setting = gdprStore.GetUserSetting(GDPRSetting.Newsletter);

            if (setting == null)
                queue.Add(ShowNewsletterDialog);

            return queue;
        }

        /// <summary>
        /// Does nothing until InitWizard has stored a completion action.
        /// </summary>
        public override void WizardComplete() => wizardComplete?.Invoke();
    }
}
