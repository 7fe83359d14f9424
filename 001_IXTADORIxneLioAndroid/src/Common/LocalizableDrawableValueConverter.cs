/*
 * Value converter that turns an image key into a drawable resource id for the user's current
 * language. The constructor builds a fixed table of two keys, each with seven language codes.
 * Convert looks up the key and reads the language from the settings service on every call. When
 * that language has no entry, it falls back to English.
 */
using System.Collections.Generic;
using System.Globalization;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;

using Resource = IXTADOR.IxneLio.Android.Resource;
using LanguageDictionary = System.Collections.Generic.IDictionary<string, int>;

namespace IXTADOR.IxneLio.Android.Common
{
	/// <summary>
	/// Class.
	/// </summary>
	public class LocalizableDrawableValueConverter : MvxValueConverter<string, int>
    {
        /// <summary>
        /// The outer key is the converter input, the inner key is a language code, and the value is
        /// a drawable resource id.
        /// </summary>
        private readonly IDictionary<string, LanguageDictionary> drawables;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizableDrawableValueConverter"/> class.
        /// </summary>
        public LocalizableDrawableValueConverter()
        {
            this.drawables = new Dictionary<string, LanguageDictionary>
            {
                {
                    "UpgradeMonth",
                    new Dictionary<string, int>
                    {
                        {"de", Resource.Drawable.upgrademonthde},
                        {"en", Resource.Drawable.upgrademonthen},
                        {"es", Resource.Drawable.upgrademonthes},
                        {"fr", Resource.Drawable.upgrademonthfr},
                        {"it", Resource.Drawable.upgrademonthit},
                        {"nb", Resource.Drawable.upgrademonthnb},
                        {"ru", Resource.Drawable.upgrademonthru}
                    }
                },

                {
                    "JoinChallenge",

                    new Dictionary<string, int>
                    {
                        {"de", Resource.Drawable.joinchallengede},
                        {"en", Resource.Drawable.joinchallengeen},
                        {"es", Resource.Drawable.joinchallengees},
                        {"fr", Resource.Drawable.joinchallengefr},
                        {"it", Resource.Drawable.joinchallengeit},
                        {"nb", Resource.Drawable.joinchallengenb},
                        {"ru", Resource.Drawable.joinchallengeru}
                    }
                }
            };
        }

        /// <summary>
        /// Convert the specified value, targetType, parameter and culture.
        /// </summary>
        protected override int Convert(string value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // An input that is not in the table throws KeyNotFoundException, so only the two
            // listed keys are valid.
            var dictionary = drawables[value];

            // Settings are resolved on each conversion, so a language change applies the next time
            // a binding converts.
            var userSettingsService = Mvx.Resolve<IUserSettingsService>();
            UserSettings userSettings = userSettingsService.GetSettings();

            // Example: the language "pt" has no entry under "UpgradeMonth", so the English image
            // upgrademonthen is returned. The language must be non-null for ContainsKey to
            // succeed.
            if (!dictionary.ContainsKey(userSettings.Currentlanguage))
            {
                return dictionary["en"];
            }

            return dictionary[userSettings.Currentlanguage];
        }
    }
}
