/*
 * Maps each GDPR setting to a server string and to a local storage key, and parses server strings
 * back. SharedGDPRHelper keeps the caller's nullable-bool dictionary, where null means not yet
 * chosen. It reads and writes single entries, turns the chosen ones into the list posted by a
 * UserService, and parses the server's list into a plain bool dictionary.
 */
using IXTADOR.IxneLio.Shared.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared
{
	public static class GDPRSettingExtension
	{
		public const string KEY_USER_SETTINGS_SYNCED = "KeyUserSettingsSynced";
		const string privacyAndTerms = "privacy-and-terms";
		const string emailOptIn = "email-opt-in";
		const string monthlyNewsletter = "monthly-newsletter";

		const string KEY_PRIVACY_AND_TERMS = "KeyPrivacyAndTerms";
		const string KEY_EMAIL_OPT_IN = "KeyEmailOptIn";
		const string KEY_MONTHLY_NEWSLETTER = "KeyMonthlyNewsletter";

		public static string ToServerString(this GDPRSetting setting)
		{
			switch (setting)
			{
				case GDPRSetting.PrivacyAndTerms: return privacyAndTerms;
				case GDPRSetting.EmailOptIn: return emailOptIn;
				case GDPRSetting.Newsletter: return monthlyNewsletter;
			}
			// A value with no case here yields an empty string rather than an exception.
			return "";
		}

		public static string Key(this GDPRSetting setting)
		{
			switch (setting)
			{
				case GDPRSetting.PrivacyAndTerms: return KEY_PRIVACY_AND_TERMS;
				case GDPRSetting.EmailOptIn: return KEY_EMAIL_OPT_IN;
				case GDPRSetting.Newsletter: return KEY_MONTHLY_NEWSLETTER;
			}
			return "";
		}

		/// <summary>
		/// Unknown or null strings return null, so callers can skip entries they do not recognise.
		/// </summary>
		public static GDPRSetting? FromServerString(this string setting)
		{
			switch (setting)
			{
				case privacyAndTerms: return GDPRSetting.PrivacyAndTerms;
				case emailOptIn: return GDPRSetting.EmailOptIn;
				case monthlyNewsletter: return GDPRSetting.Newsletter;
			}
			return null;
		}
	}


	public class SharedGDPRHelper
	{
		/// <summary>
		/// The dictionary passed in is kept by reference, so changes made through this helper are
		/// seen by whoever owns it.
		/// </summary>
		Dictionary<GDPRSetting, bool?> UserSettings;

		IXTADOR.IxneLio.Shared.Business2.UserService UserService;

		public SharedGDPRHelper(Dictionary<GDPRSetting, bool?> storage)
		{
			UserService = new IXTADOR.IxneLio.Shared.Business2.UserService();
			SetSettings(storage);
		}

		public void SetSettings(Dictionary<GDPRSetting, bool?> storage)
		{
			UserSettings = storage;
		}

		public List<UserSettingsResult> SettingsToRawServerList()
		{
			// Unset entries are dropped, e.g. {PrivacyAndTerms: true, EmailOptIn: null,
			// Newsletter: false} gives two items: ("privacy-and-terms", true) and
			// ("monthly-newsletter", false).
			return (from w in UserSettings where w.Value != null select new UserSettingsResult { Setting = w.Key.ToServerString(), IsActive = w.Value.Value }).ToList();

		}


		public async Task<bool> SyncSettings()
		{
			var result = await UserService.PostUserSettings(SettingsToRawServerList());
			// Only a status code of 0 counts as a successful sync.
			return result.StatusCode == 0;
		}

		public async Task<Dictionary<GDPRSetting, bool>> GetUserSettings()
		{
			var res =  await UserService.GetUserSettings();
			ParseUserSettings(res);
			return ParseUserSettings(res);
		}

		public Dictionary<GDPRSetting, bool> ParseUserSettings(GDPRResult result)
		{
			Dictionary<GDPRSetting, bool> settings = new Dictionary<GDPRSetting, bool>();
			foreach (var item in result.SettingsList)
			{
				var setting = item.Setting.FromServerString();
				if (setting != null)
				{
					bool value = item.IsActive;
					// Dictionary.Add throws if the server lists the same setting twice;
					// unrecognised settings were skipped above.
					settings.Add(setting.Value, value);
				}
			}

			return settings;
		}

		public void SetUserSetting(GDPRSetting setting, bool active)
		{
			// The indexer adds the key if missing, or replaces its value.
			UserSettings[setting] = active;
		}

		public bool? GetUserSetting(GDPRSetting setting)
		{
			// The indexer throws KeyNotFoundException if the setting is not in the dictionary.
			return UserSettings[setting];
		}
	}
}
