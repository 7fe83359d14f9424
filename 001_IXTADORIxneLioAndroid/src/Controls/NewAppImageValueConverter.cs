/*
 * A binding converter that returns the drawable resource id named "new_app_" plus the current
 * language from user settings, and it ignores the bound bool. The activity and settings service
 * are resolved once, when the converter is built. GetIdentifier returns 0 when no drawable has
 * that name.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using System.Globalization;
	using global::Android.App;
	using Cirrious.CrossCore;
	using Cirrious.CrossCore.Converters;
	using Cirrious.CrossCore.Droid.Platform;
	using Shared;
	using Shared.Services.UserSettingsProvider;

	public class NewAppImageValueConverter : MvxValueConverter<bool, int>
	{
		private readonly Activity activity =  Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
		private readonly IUserSettingsService userSettings = Mvx.Resolve<IUserSettingsService>();

		protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			return activity.Resources.GetIdentifier("new_app_" + userSettings.GetSettings().Currentlanguage, "drawable", activity.ApplicationContext.PackageName);
		}
	}
}
