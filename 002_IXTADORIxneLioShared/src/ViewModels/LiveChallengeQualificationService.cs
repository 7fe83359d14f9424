using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    /// <summary>
    /// Registration, the only qualification step, is done once the player is signed in with an
    /// account.
    /// </summary>
    public class LiveChallengeQualificationService : ILiveChallengeQualificationService
    {
        private readonly IAuthenticationContext authenticationContext;

        public LiveChallengeQualificationService(IAuthenticationContext authenticationContext)
        {
            this.authenticationContext = authenticationContext;
        }

        public Task<UserLiveChallengeQualify> GetLiveChallengeQualify()
        {
            return Task.FromResult(new UserLiveChallengeQualify(authenticationContext.User != null));
        }
    }
}
