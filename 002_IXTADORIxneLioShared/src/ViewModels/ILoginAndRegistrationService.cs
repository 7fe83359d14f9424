/*
 * Handles account flows: username and password login, third-party provider login, registration,
 * profile reads and updates, and password reset.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Services;

    public interface ILoginAndRegistrationService
    {
        /// <summary>
        /// Returns an IUserIdentity, which GetProfile(IUserIdentity) then turns into a LoginResult.
        /// </summary>
        Task<IUserIdentity> Login(string userName, string password);

        Task<LoginResult> GetProfile(IUserIdentity identity);

        /// <summary>
        /// Takes a LoginProvider and returns a ThirdPartyProviderLoginResult rather than an
        /// identity.
        /// </summary>
        Task<ThirdPartyProviderLoginResult> Login(LoginProvider loginProvider);

        Task<RegistrationResult> Register(AccountRegistrationRequest request);

        Task Update(UpdateUserProfileRequest request);

        Task<UserProfile> GetProfile();

        Task ResetPassword(string username);
    }
}
