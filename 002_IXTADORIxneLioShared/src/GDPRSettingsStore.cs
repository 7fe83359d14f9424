/*
 * Stores each GDPR choice in a key-value store as the text of a bool, and mirrors the choices in a
 * SharedGDPRHelper that talks to the server. After each sync the store records whether it
 * succeeded, and NeedsSync reads that record back. Reset clears the stored keys and reloads the
 * helper with every setting unset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.Business;
using System.Net.Http;


namespace IXTADOR.IxneLio.Shared
{
	public class GDPRSettingsStore : IGDPRSettingsStore
	{
		readonly IKeyValueStore SecureStore;

		readonly SharedGDPRHelper instance;
		

		public GDPRSettingsStore(IKeyValueStore secureStore)
		{
			SecureStore = secureStore;
			instance = new SharedGDPRHelper(LoadSettings());
		}
		public bool? GetUserSetting(GDPRSetting setting)
		{
			return instance.GetUserSetting(setting);
		}

		public Task<Dictionary<GDPRSetting, bool>> GetUserSettings()
		{
			return instance.GetUserSettings();
		}

		public List<UserSettingsResult> SettingsToRawServerList()
		{
			return instance.SettingsToRawServerList();
		}

		public Dictionary<GDPRSetting, bool?> LoadSettings()
		{
			Dictionary<GDPRSetting, bool?> settings = new Dictionary<GDPRSetting, bool?>();
			var values = Enum.GetValues(typeof(GDPRSetting));
			foreach (var item in values)
			{
				var setting = (GDPRSetting)item;
				bool parsed;
				// A missing or unparseable value becomes null, so the loaded dictionary always
				// holds every enum value: e.g. "True" gives true, and an absent key gives null.
				bool? value = bool.TryParse(SecureStore.Get(setting.Key()), out parsed) ? parsed : (bool?)null;
				settings.Add(setting, value);
			}
			return settings;
		}

		/// <summary>
		/// Because this is async void, callers cannot await it or catch its errors; the synced flag
		/// is written only after the post completes.
		/// </summary>
		public async void SyncSettings()
		{
			SecureStore.Set(GDPRSettingExtension.KEY_USER_SETTINGS_SYNCED, (await instance.SyncSettings()).ToString());
		}

		public bool NeedsSync()
		{
			bool tmp;
			string value = SecureStore.Get(GDPRSettingExtension.KEY_USER_SETTINGS_SYNCED);
			if (bool.TryParse(value, out tmp))
			{
				// A stored "False" (last sync failed) means a sync is needed; a missing flag
				// (never synced) returns false.
				return !tmp;

			}
			return false;
		}

		public void ResetUserSettings()
		{
			var values = Enum.GetValues(typeof(GDPRSetting));
			foreach (var item in values)
			{
				var setting = (GDPRSetting)item;
				SecureStore.Set(setting.Key(), null);
			}
			SecureStore.Set(GDPRSettingExtension.KEY_USER_SETTINGS_SYNCED, null);
			// Reloading is needed because the helper still holds the old dictionary; after this
			// every setting reads as null.
			instance.SetSettings(LoadSettings());
		}

		public void SaveUserSetting(GDPRSetting setting, bool active, bool sync = false)
		{
			// The in-memory copy is updated before the store, so a sync started below posts the
			// new value.
			instance.SetUserSetting(setting, active);
			SecureStore.Set(setting.Key(), active.ToString());
			if(sync)
			{
				SyncSettings();
			}
		}

		public void SaveUserSettings(List<UserSettingsResult> settingsList)
		{
			foreach (var result in settingsList)
			{
				var setting = result.Setting.FromServerString();
				if (setting != null)
				{
					// Sync stays off here, so values that just came from the server are not posted
					// straight back.
					SaveUserSetting(setting.Value, result.IsActive);
				}

			}
		}
	}
}
