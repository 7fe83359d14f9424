/*
 * Runs a queue of dialog steps one at a time. StartWizard takes a fresh enumerator over
 * WizardQueue and shows the first step, and each step's handler calls StepCompleted to go on or
 * stop. WizardComplete, which subclasses override, runs when the queue is used up or a step
 * reports false. WizardShown blocks a second start until a subclass clears it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using System;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public abstract class BaseEnumerableDialogViewModel : BaseViewModel
    {
        protected virtual int Delay => 500;

        public abstract bool WizardShown { get; set; }
        public abstract IEnumerable<Action> WizardQueue { get; }

        /// <summary>
        /// Cursor shared by StartWizard and ShowNextStep, and null until StartWizard runs, so steps
        /// must not advance before the wizard starts.
        /// </summary>
        IEnumerator<Action> queueEnumerator;

        protected BaseEnumerableDialogViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
        }

        public virtual void WizardComplete()
        {
        }

        /// <summary>
        /// True shows the next queued step. False ends the wizard at once and skips any steps left.
        /// </summary>
        protected void StepCompleted(bool result)
        {
            if(result) { ShowNextStep(); }
            else { WizardComplete(); }
        }

        /// <summary>
        /// Returns at once. StartWizard runs in a continuation after Delay milliseconds, possibly
        /// on another thread, which is why ShowNextStep hands each step to InvokeOnMainThread.
        /// </summary>
        public async void StartWizardAsync()
        {
            Task.Delay(Delay).ContinueWith(a => StartWizard());
            return;
        }

        public void StartWizard()
        {
            if(!WizardShown)
            {
                queueEnumerator = WizardQueue.GetEnumerator();
                queueEnumerator.Reset();
                ShowNextStep();
                WizardShown = true;
            }
        }

        private void ShowNextStep()
        {
            if(queueEnumerator.MoveNext())
            {
                InvokeOnMainThread(queueEnumerator.Current);
            }
            else
            {
                WizardComplete();
            }
        }
    }
}
