/*
 * Contract for storing the three GDPRSetting consent flags and reconciling them with server-side
 * UserSettingsResult lists. Reads come back nullable from LoadSettings and GetUserSetting, but as
 * plain bools from the async GetUserSettings.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared
{
    public enum GDPRSetting {
        PrivacyAndTerms,
        EmailOptIn,
        Newsletter
    }
    
    public interface IGDPRSettingsStore
    {
        Dictionary<GDPRSetting, bool?> LoadSettings();
        void ResetUserSettings();
        void SaveUserSetting(GDPRSetting setting, bool active, bool sync = false);
        void SaveUserSettings(List<UserSettingsResult> settingsList);
        void SyncSettings();
        bool NeedsSync();
        bool? GetUserSetting(GDPRSetting setting);
        Task<Dictionary<GDPRSetting, bool>> GetUserSettings();
        List<UserSettingsResult> SettingsToRawServerList();
    }
}
