/*
 * Tracks whether the signed-in user qualifies for the live challenge by keeping a "True" flag in
 * the key-value store under the key "KeychainPlayLiveQualified". Update asks the qualification
 * service for the user's progress and then sets or clears that flag. IsUserQualified and
 * CanSubmitGame read the flag on each access. A user counts as qualified only when a user is
 * signed in and the flag is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;


namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class LiveChallenge : ChallangeBase, ILiveChallange
    {
        private readonly IAuthenticationContext  authenticationContext;
        private readonly IKeyValueStore          keyValueStore;
        private readonly ILiveChallengeQualificationService liveChallengeQualificationService;


        public LiveChallenge(IAuthenticationContext  authenticationContext, IKeyValueStore keyValueStore, ILiveChallengeQualificationService  liveChallengeQualificationService)
        {
            this.authenticationContext = authenticationContext;
            this.keyValueStore         = keyValueStore;
            this.liveChallengeQualificationService = liveChallengeQualificationService;
        }



        #region IChallenge implementation

        public string           Name             { get { return "Live Challange 2015"; }}
        public Type             ViewModelType    { get { return typeof(JoinLiveChallengeViewModel); }}


        public IEnumerable<OnlineChallengePlacement> Placement
        {
            get { return new OnlineChallengePlacement[]{ OnlineChallengePlacement.PlayMe }; }
        }

        #endregion



        #region IOnlineChallenge

        public virtual bool IsUserQualified
        {
            // Both conditions are needed, so a stored flag has no effect once the user signs out.
            // The comparison ignores case, and a cleared (null) value never equals "True".
            get { return authenticationContext.User != null  &&  bool.TrueString.Equals(keyValueStore.Get("KeychainPlayLiveQualified"), StringComparison.OrdinalIgnoreCase); }
        }
        public bool CanBeJoinedToLiveChallenge 
        { 
            get { return true; }
        }
        public bool SupportsBaseDifficultiesOnly
        {
            get { return false; }
        }
        public virtual bool CanSubmitGame
        {
            // This is virtual and separate from IsUserQualified, so a subclass can gate submission
            // differently while, by default, only qualified users may submit.
            get { return IsUserQualified; }
        }

        #endregion



        public void QualifyUser()
        {
            // The value is written as bool.TrueString so that the case-insensitive check in
            // IsUserQualified matches it.
            keyValueStore.Set("KeychainPlayLiveQualified", bool.TrueString);
        }

        public async Task<UserLiveChallengeQualify> Update()
        {
            var qualification = await liveChallengeQualificationService.GetLiveChallengeQualify();

            // Qualification is all-or-nothing. A partly completed set of steps counts the same as
            // none.
            if (qualification.AllStepsCompleted)
            {
                QualifyUser();
            }
            else
            {
                // Storing null clears a qualification granted earlier. IsUserQualified then stays
                // false until a later Update sees all steps completed.
                keyValueStore.Set("KeychainPlayLiveQualified", null);
            }

            return qualification;
        }
    }
}
