/*
 * Receives async callbacks for sign-in, sign-out, validation, invalidation and registration. The
 * sign-in, validation and invalidation callbacks carry the user.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    public interface IAuthenticationContextObserver
    {
        Task OnUserSignedIn(IUserIdentity user);

        Task OnUserSignedOut();

        Task OnUserValidated(IUserIdentity user);

        Task OnUserInvalidated(IUserIdentity user);

        Task OnUserRegistered();
    }
}
