/*
 * Records whether the user has registered for a live challenge; AllStepsCompleted is true exactly
 * when HasRegistered is.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserLiveChallengeQualify
    {
        public bool HasRegistered { get; private set; }

        public bool AllStepsCompleted
        {
            get { return HasRegistered; }
        }

        public UserLiveChallengeQualify(bool hasRegistered)
        {
            HasRegistered = hasRegistered;
        }
    }
}
