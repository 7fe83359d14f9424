/*
 * Notified asynchronously with the updated UserProfile.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    public interface IUserProfileStoreObserver
    {
        Task OnUserProfileUpdated(UserProfile userProfile);
    }
}
