/*
 * Reads, saves and resets the UserSettings object as a whole.
 */
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Services.UserSettingsProvider
{
    using IXTADOR.IxneLio.Shared.Model;

    public interface IUserSettingsService
    {
        UserSettings GetSettings();

        void SaveSettings(UserSettings settings);

        void ResetSettings();
    }
}
