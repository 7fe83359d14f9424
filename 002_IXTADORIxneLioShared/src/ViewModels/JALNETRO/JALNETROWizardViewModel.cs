/*
 * Decides whether one of two JALNETRO dialogs is due and runs it as a one-step wizard.
 * ShowSingleDialog reads stored flags and a timestamp, then queues at most one dialog along with a
 * matching completion action, and starts the wizard with no delay. If nothing is queued, the
 * caller's callback runs at once. The dialog's answer is written to monitor.BlackMovesFirst, and
 * the single step always ends the wizard, which updates storage and then calls the caller back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.StaticEvent;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.JALNETRO
{
    public class JALNETROWizardViewModel : BaseEnumerableDialogViewModel
    {
        private readonly IBBDOMonitor monitor;
        private readonly IDataStorage dataStorage;
        private readonly IAppCenterTracker appCenter;

        private Action wizardComplete;
        private bool wizardShown;
        private IEnumerable<Action> wizardQueue;

        public JALNETROWizardViewModel(IDialogCallbackService dialogService, 
            IAuthenticationContext authenticationContext, 
            IDataStorage dataStorage,
            IBBDOMonitor monitor,
            IAppCenterTracker appCenter)
            : base(dialogService, authenticationContext)
        {
            this.dataStorage = dataStorage;
            this.monitor = monitor;
            this.appCenter = appCenter;
            // Registers OnCompletion as this view model's bool callback, the same handler the
            // dialogs are shown with.
            RegisterToVM(this);
            wizardQueue = new List<Action>();
            wizardComplete = null;
        }

        protected override int Delay => 0;
        public void RegisterToVM(BaseViewModel baseViewModel) => baseViewModel.RegisterCallback<bool>(res => OnCompletion(res));

        public override bool WizardShown
        {
            get { return wizardShown; }
            set { wizardShown = value; }
        }
        public override IEnumerable<Action> WizardQueue => wizardQueue;

        protected void OnCompletion(bool result)
        {
            monitor.BlackMovesFirst = result;
            // False ends the wizard after this single step, so WizardComplete runs whichever
            // answer was given.
            StepCompleted(false);
        }

        private void InitWizard(Action onComplete, IEnumerable<Action> queue)
        {
            wizardComplete = onComplete;
            wizardShown = false;
            wizardQueue = queue;
        }

        public void ShowSingleDialog(Action onComplete)
        {
            Action action = null;
            var queue = new List<Action>();

            // Keys that are missing default to true, so on a first run the initial dialog is
            // eligible.
            var showInitial = dataStorage.GetStoredObject<bool?>("KeyShowInitialJALNETRO") ?? true;
            var showSecond = dataStorage.GetStoredObject<bool?>("KeyShowSecondJALNETRO") ?? true;

            try
            {
                // When the monitor is inactive nothing is queued, and onComplete is called
                // directly below.
                if(monitor.IsActive)
                {
                    if(showInitial)
                    {
                        // Runs through WizardComplete after the dialog closes. It marks the
                        // initial dialog as shown. If the period ends within a day, the second
                        // dialog is switched off too; otherwise the current timestamp is stored to
                        // time the second one.
                        action = () =>
                        {
                            dataStorage.UpdateStoredObject<bool?>("KeyShowInitialJALNETRO", false);

                            if(monitor.EndsInLessThanADay == false)
                            {
                                dataStorage.UpdateStoredObject("KeyInitialJALNETROTimestamp", monitor.CurrentTimestamp.ToString());
                            }
                            else
                            {
                                dataStorage.UpdateStoredObject<bool?>("KeyShowSecondJALNETRO", false);
                            }

                            onComplete?.Invoke();
                        };

                        queue.Add(ShowInitialDialog);
                    }
                    else if(showSecond && long.TryParse(dataStorage.GetStoredObject<string>("KeyInitialJALNETROTimestamp"), out long timestamp) && ((monitor.CurrentTimestamp - timestamp) > 86400))
                    {
                        // Reached only once the initial dialog has been shown, the second is still
                        // enabled, and the stored timestamp is more than 86400 behind the current
                        // one. For example, a stored 1000 against a current 90000 gives 89000,
                        // which qualifies. A cleared or unparsable timestamp prevents it.
                        action = () =>
                        {
                            dataStorage.UpdateStoredObject<bool?>("KeyShowSecondJALNETRO", false);
                            dataStorage.UpdateStoredObject<string>("KeyInitialJALNETROTimestamp", null);
                            onComplete?.Invoke();
                        };

                        queue.Add(ShowSecondDialog);
                    }
                }
            }
            catch(Exception ex)
            {
                // Both flags are logged with the error. Each branch adds to the queue as its last
                // step, so an exception thrown before that leaves the queue empty and onComplete
                // runs directly.
                appCenter.TrackError(ex, new[] { "showInitial", showInitial.ToString(), "showSecond", showSecond.ToString() });
            }

            if(!queue.Any())
            {
                onComplete?.Invoke();
                return;
            }

            // The wizard completes with action, which wraps onComplete, so storage is updated
            // before the caller is called back.
            InitWizard(action, queue);
            StartWizardAsync();
        }

        private void ShowInitialDialog()
        {
            ShowDialog<JALNETROInitialDialogViewModel, bool>(res => OnCompletion(res));
        }

        private void ShowSecondDialog()
        {
            ShowDialog<JALNETROSecondDialogViewModel, bool>(res => OnCompletion(res));
        }

        public override void WizardComplete()
        {
            wizardComplete?.Invoke();
        }
    }
}
