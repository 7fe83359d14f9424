/*
 * Holds the UserProfile. Save is async, and observers are added through AddObserver.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System.Threading.Tasks;

    public interface IUserProfileStore
    {
        UserProfile Get();

        Task Save(UserProfile profile);

        void AddObserver(IUserProfileStoreObserver observer);
    }
}
