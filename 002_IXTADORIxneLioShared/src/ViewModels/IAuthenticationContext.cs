/*
 * Holds the current IUserIdentity, with async sign-in, sign-out and registered notifications.
 * Observers are added through AddObserver.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    public interface IAuthenticationContext
    {
        IUserIdentity User { get; }

        Task SignIn(IUserIdentity identity);

        Task SignOut();

        Task UserRegistered();

        void AddObserver(IAuthenticationContextObserver observer);
    }
}
