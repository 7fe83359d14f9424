/*
 * Shows the product offer banner as a one-step wizard when the offer monitor says the overlay
 * should be shown. Setting WizardShown to true, which StartWizard does after showing the step,
 * also tells the monitor to update its overlay. The banner's answer is ignored: completion always
 * ends the wizard and calls the caller's onComplete.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using IXTADOR.IxneLio.Shared.Services.StaticEvent;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew
{
    public class WhatsNewSingleWizardViewModel : BaseEnumerableDialogViewModel
    {
        private readonly IProductOfferMonitor poMonitor;

        private Action wizardComplete;
        private bool wizardShown;
        private IEnumerable<Action> wizardQueue;

        public WhatsNewSingleWizardViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IProductOfferMonitor poMonitor)
            : base(dialogService, authenticationContext)
        {
            this.poMonitor = poMonitor;
            RegisterToVM(this);
            wizardQueue = new List<Action>();
            wizardComplete = null;
        }

        protected override int Delay => 0;
        public void RegisterToVM(BaseViewModel baseViewModel) => baseViewModel.RegisterCallback<bool>(res => OnCompletion(res));

        public override bool WizardShown
        {
            get { return wizardShown; }
            set
            {
                wizardShown = value;
                if(value)
                {
                    poMonitor.UpdateOverlay();
                }
            }
        }
        public override IEnumerable<Action> WizardQueue => wizardQueue;

        protected void OnCompletion(bool result)
        {
            // False ends the wizard whatever the result, which fits the single queued step.
            StepCompleted(false);
        }

        private void InitWizard(Action onComplete, IEnumerable<Action> queue)
        {
            wizardComplete = onComplete;
            // Assigns the field directly, so resetting to false never triggers the setter's
            // UpdateOverlay call.
            wizardShown = false;
            wizardQueue = queue;
        }

        public void ShowSingleDialog(Action onComplete)
        {
            var queue = new List<Action>();

            if(poMonitor.ShouldShowOverlay) { queue.Add(ShowProductBannerDialog); }

            // With nothing to show it returns without calling onComplete, unlike
            // JALNETROWizardViewModel, which calls it in that case.
            if(!queue.Any()) { return; }

            InitWizard(onComplete, queue);
            StartWizardAsync();
        }

        private void ShowProductBannerDialog()
        {
            ShowDialog<WhatsNewProductBannerDialogViewModel, bool>(res => OnCompletion(res));
        }

        public override void WizardComplete()
        {
            wizardComplete?.Invoke();
        }
    }
}
