/*
 * Builds a relative banner image path from the user's current language setting, recomputing it on
 * every read of BannerImageUrl.
 */
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	/// <summary>
	/// Provides the localized image of the "Train with me" banner.
	/// </summary>
	public class TrainingsListBannerViewModel : BaseViewModel
	{
		private readonly IUserSettingsService userSettings;
		/// <summary>
		/// {0} takes the language code; for example, "de" gives
		/// training/mt_banner_trainwithme/de.jpg.
		/// </summary>
		private const string path = @"training/mt_banner_trainwithme/{0}.jpg";

		public TrainingsListBannerViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IUserSettingsService userSettings)
			: base(dialogService, authenticationContext)
		{
			this.userSettings = userSettings;
		}

		private string GetImagePath()
		{
			var language = this.userSettings.GetSettings().Currentlanguage;
			switch (language)
			{
				// Chinese uses the English banner, and every other code passes through unchanged.
				case "zh":
					language = "en";
					break;
			}
			return string.Format(path, language);
		}

		public string BannerImageUrl
		{
			get
			{
				return GetImagePath();
			}
		}
	}
}
