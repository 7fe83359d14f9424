using System.Linq;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Page of one live event, found by its id among the current challenge's live events.
    /// </summary>
    public class KingOfChessViewModel : BaseViewModel
    {
        private readonly IOnlineChallengeProvider challengeProvider;

        public KingOfChessViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IOnlineChallengeProvider challengeProvider)
            : base(dialogService, authenticationContext)
        {
            this.challengeProvider = challengeProvider;
        }

        public OnlineEvent LiveEvent { get; private set; }

        /// <summary>
        /// Whether the event still asks the player to pick a time; no event data says so.
        /// </summary>
        public bool NeedsPicker { get; private set; }

        public bool IsUserOptedIn
        {
            get { return LiveEvent.IsUserQualified; }
        }

        public void Init(string liveEventKey)
        {
            LiveEvent = challengeProvider.CurrentChallenge.OnlineLiveChallenges.Select(c => c.Event).FirstOrDefault(e => e.Id == liveEventKey);
        }
    }
}
