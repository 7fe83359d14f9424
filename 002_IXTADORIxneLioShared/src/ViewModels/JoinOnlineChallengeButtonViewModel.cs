/*
 * Backs a join button for one challenge: it exposes the challenge and, when Join runs, navigates
 * to the view model type that the challenge names. The placement is stored, and Visible always
 * returns true.
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class JoinOnlineChallengeButtonViewModel : BaseViewModel
    {
        private readonly OnlineChallengePlacement placement;
        private readonly IOnlineChallengeProvider onlineChallengeProvider;
        private readonly IChallenge challange;

        public JoinOnlineChallengeButtonViewModel(IDialogCallbackService dialogService, IChallenge challange, OnlineChallengePlacement placement, IAuthenticationContext authenticationContext)
            : base(dialogService, authenticationContext)
        {
            this.placement = placement;
            this.challange = challange;             
        }

        public IChallenge Challenge
        {
            get { return challange; }
        }

        public bool Visible
        {
            get { return true; }
        }
        /// <summary>
        /// Each read builds a new Command; running it opens Challenge.ViewModelType.
        /// </summary>
        public ICommand Join { get { return new Command(() => ShowViewModel(Challenge.ViewModelType)); } }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
