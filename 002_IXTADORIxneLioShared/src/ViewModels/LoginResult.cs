/*
 * Result objects handed back after sign-in, registration and profile updates. A login carries the
 * identity and the profile, a third-party sign-in adds a new-user flag, and a profile edit wraps
 * the service's update outcome.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class LoginResult
    {
        public IUserIdentity UserIdentity { get; set; }

        public UserProfile UserProfile { get; set; }

        public LoginResult(IUserIdentity userIdentity, UserProfile userProfile)
        {
            UserIdentity = userIdentity;
            UserProfile = userProfile;
        }
    }

    /// <summary>
    /// Adds whether the provider's account was just created. It is set once at construction along
    /// with the base login data.
    /// </summary>
    public class ThirdPartyProviderLoginResult : LoginResult
    {
        public readonly bool IsNewUser;

        public ThirdPartyProviderLoginResult(IUserIdentity userIdentity, UserProfile userProfile, bool isNewUser)
            : base(userIdentity, userProfile)
        {
            IsNewUser = isNewUser;
        }
    }

    public class RegistrationResult
    {
        public readonly LoginResult LoginResult;

        /// <summary>
        /// Leaves LoginResult null, so a registration built this way carries no signed-in user.
        /// </summary>
        public RegistrationResult()
        {
        }

        public RegistrationResult(LoginResult loginResult)
        {
            LoginResult = loginResult;
        }
    }

    public class UserProfileUpdateResult
    {
        public UpdateProfileResult UpdateProfileResult { get; private set; }

        public UserProfileUpdateResult(UpdateProfileResult updateProfileResult)
        {
            UpdateProfileResult = updateProfileResult;
        }
    }
}
