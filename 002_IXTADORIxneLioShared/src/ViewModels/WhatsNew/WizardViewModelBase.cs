/*
 * Base class for step-by-step wizards. A subclass supplies a queue of actions and a WizardShown
 * flag. StartWizard walks the queue with an enumerator and runs each action on the main thread. A
 * step advances only when StepComlpeted receives true, so a false result leaves the wizard at its
 * current step.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public abstract class WizardViewModelBase : BaseViewModel
    {
        protected readonly IUserSettingsService userSettingsService;

        private IEnumerator<Action> queueEnumerator;
        private HighlightedSection highlightedSection;

        public HighlightedSection HighlightedSection 
        {
            get
            {
                return highlightedSection;
            }
            protected set
            {
                highlightedSection = value;
                RaisePropertyChanged(() => HighlightedSection);
            }
        }

        public abstract bool WizardShown { get; set; }

        public abstract IEnumerable<Action> WizardQueue { get; }

        protected WizardViewModelBase(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IUserSettingsService userSettingsService) : base(dialogService, authenticationContext)
        {
            this.userSettingsService = userSettingsService;
            RegisterCallback<bool>(r => StepComlpeted(r));
        }

        protected void StepComlpeted(bool result)
        {
            if (result)
                ShowNextStep();
        }
			
        /// <summary>
        /// Schedules StartWizard 500 ms later without awaiting it. StartWizard then runs on the
        /// continuation's thread, and ShowNextStep moves each action back to the main thread.
        /// </summary>
        public async void StartWizardAsync()
        {
            Task.Delay(500).ContinueWith(_ => StartWizard());
        }

        public void StartWizard()
        {
            // WizardShown is set right after the first step is shown. A second call therefore
            // finds it true and does nothing while the remaining steps play.
            if (!WizardShown)
            {
                queueEnumerator = WizardQueue.GetEnumerator();
                queueEnumerator.Reset();
                ShowNextStep();
                WizardShown = true;
            }
        }

        void ShowNextStep ()
        {
            // Once the queue is exhausted, nothing happens and the enumerator stays at its end.
            if (queueEnumerator.MoveNext())
                InvokeOnMainThread(() => 
                {
                    queueEnumerator.Current();
                });
        }
    }
}
