/*
 * Supplies the user's settings from storage; when none are stored, it creates defaults, saves them
 * and returns them, and it can also overwrite stored settings with defaults.
 */
using System.Globalization;
using System.Linq;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.UserSettingsProvider
{
    public class UserSettingsProvider : IUserSettingsService
    {
        private const string DefaultLanguageCode = "en";

        private IStorageService _storage;
        private Configuration _configuration;

        public UserSettingsProvider(IStorageService storageService, Configuration configuration)
        {
            _storage = storageService;
            _configuration = configuration;
        }

        public UserSettings GetSettings()
        {
            var userSettings = _storage.GetUserSettings();
            if (userSettings != null)
            {
                return userSettings;
            }
			
            // Defaults are saved right away so that later calls read the stored copy instead of
            // rebuilding it.
            userSettings = GetDefaultSettings();
            SaveSettings(userSettings);
            return userSettings;
        }

        public void SaveSettings(UserSettings settings)
        {
            _storage.SaveUserSettings(settings);
        }

        public void ResetSettings()
        {
            // Replaces the stored settings with fresh defaults, including a language resolved
            // again from the current culture.
            SaveSettings(GetDefaultSettings());
        }

        private UserSettings GetDefaultSettings()
        {
            var result = new UserSettings {
                Currentlanguage = ResolveDefaultLanguage(),
                ShowLegalMoves = true,
                SoundEffects = true,
                ShowOpponentsLastMove = true,
                ShowTutorial01 = true
            };
            return result;
        }

        private string ResolveDefaultLanguage()
        {
            // Two-letter code of the current culture, such as "de" for German cultures; it is used
            // only if a configured supported language has exactly that code (case-sensitive
            // comparison), and otherwise "en" is used.
            var uiLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if(_configuration.SupportedLanguages.Any(lang => lang.LanguageCode.Equals(uiLanguage)))
                return uiLanguage;
            return DefaultLanguageCode;
        }
    }
}
