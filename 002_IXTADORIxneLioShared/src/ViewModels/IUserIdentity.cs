/*
 * Describes a signed-in user by id, display name and validity, with a settable login type. Save
 * writes the identity into an IKeyValueStore.
 */
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface IUserIdentity
    {
        string Id { get; }

        string DisplayName { get; }

        bool IsValid { get; }

        string CurrentLoginType { get; set; }

        void Save(IKeyValueStore secureStorage);

        void Authorize();
    }
}
