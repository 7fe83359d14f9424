/*
 * Loads and saves the UserSettings object.
 */
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Storage
{
    using IXTADOR.IxneLio.Shared.Model;

    public interface IStorageService
    {
        UserSettings GetUserSettings();

        void SaveUserSettings(UserSettings settings);
    }
}
