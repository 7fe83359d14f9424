/*
 * Represents one numbered step of live challenge qualification. It exposes a title, a description,
 * complete and enabled flags, and a Complete command. It is refreshed from a
 * UserLiveChallengeQualify and raises Completed.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;

    using Cirrious.MvvmCross.ViewModels;
    using System.Windows.Input;

    public interface ILiveChallengeQualifyStepViewModel
    {
        Literal Title { get; }

        Literal Description { get; }

        bool IsComplete { get; }

        bool IsEnabled { get; }

        int StepNumber { get; }
        
        ICommand Complete { get; }

        void Update(UserLiveChallengeQualify userLiveChallengeQualify);

        event EventHandler Completed;

        void Start();

        /// <summary>
        /// This method and ReloadFromBundle let the step's state survive view model recreation
        /// through an MvvmCross bundle.
        /// </summary>
        void SaveStateToBundle(IMvxBundle mvxBundle);

        void ReloadFromBundle(IMvxBundle mvxBundle);
    }
}
