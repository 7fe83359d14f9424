/*
 * Reads translations from _resources, which maps each key to a dictionary of texts keyed by
 * language.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    public partial class ResourceHandler : IResourceHandler
    {
        public bool TryGetTranslations(string key, out Dictionary<string, string> translations)
        {
            return _resources.TryGetValue(key, out translations);
        }

        public string GetString(string key)
        {
            try
            {
                var langs = _resources[key];
                // The language is read from user settings on every call.
                return langs[_userSettings.GetSettings().Currentlanguage];
            }
            catch
            {
                // A missing key or a missing language for the key gives an empty string instead of
                // an exception.
                return string.Empty;
            }
        }
    }
}
