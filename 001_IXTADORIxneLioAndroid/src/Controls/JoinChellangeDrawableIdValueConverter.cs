/*
 * Converts a challenge into a drawable resource id. The name is built from a type-based prefix
 * plus the current language setting and looked up in the app package.
 */
using Android.App;
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using System;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class JoinChellangeDrawableIdValueConverter : MvxValueConverter<IChallenge, int>
    {
        /// <summary>
        /// Captures the activity that is on top when the converter is created, and uses it for
        /// every later lookup.
        /// </summary>
        private readonly Activity activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
        private readonly IUserSettingsService userSettings = Mvx.Resolve<IUserSettingsService>();

        private string GetImagePath(IChallenge value)
        {
            // Compares the exact type, so subclasses of LiveChallenge also get "live_events_".
            if (value.GetType() != typeof(LiveChallenge))
                return "live_events_";

            if (!value.IsUserQualified)
                return "live_challenge_upgraded_";

            return
                "live_challenge_joined_";
        }

        protected override int Convert(IChallenge value, Type targetType, object parameter, CultureInfo culture)
        {
            // If Currentlanguage were "en", a qualified LiveChallenge would look up
            // "live_challenge_joined_en". GetIdentifier returns 0 when no drawable has that name.
            return activity.Resources.GetIdentifier(GetImagePath(value) + userSettings.GetSettings().Currentlanguage,
                "drawable", activity.ApplicationContext.PackageName);
        }
    }
}
