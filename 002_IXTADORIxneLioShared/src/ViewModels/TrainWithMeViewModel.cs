/*
 * Backs a screen whose working action records an analytics event and then opens the trainings
 * list. The dialog and authentication services pass to the base class, while the analytics service
 * is kept for that action.
 */
using System;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Train with me")]
    public class TrainWithMeViewModel : BaseViewModel, IDisposable
    {
        private readonly IAnalyticsService analyticsService;

        public ICommand ContinueGame { get; private set; }

        public TrainWithMeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IAnalyticsService analyticsService)
            : base(dialogService, authenticationContext)
        {
            this.analyticsService = analyticsService;
        }

        public ICommand GoTrainingsList
        {
            get
            {
                // Each read of this property builds a new command, so a binding that reads it
                // twice gets two separate instances.
                return new Command(() =>
                {
                    analyticsService.TrackEvent("Button clicked: Watch video lessons", "Watch video lessons", "Triggered on: Train with me", true);
                    ShowViewModel<TrainingsListViewModel>();
                });
            }
        }
    }
}
