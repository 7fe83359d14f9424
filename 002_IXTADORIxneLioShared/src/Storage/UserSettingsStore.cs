/*
 * Keeps user settings in data storage under one fixed key, loads them lazily and holds them in
 * memory. Saving writes the settings and then reloads them, so the cached copy is what storage
 * gives back rather than the caller's object.
 */
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Storage
{
	public class UserSettingsStore : IStorageService
	{
		private const string UserSettings = "UserSettings";
		private readonly IDataStorage _storage;

		private UserSettings settings;

		public UserSettingsStore(IDataStorage storage)
		{
			_storage = storage;
		}

		public UserSettings GetUserSettings()
		{
			// If storage holds nothing, settings stays null and the next call reads storage again.
			if (settings == null) 
			{
				settings = _storage.GetStoredObject<UserSettings> (UserSettings);
			}

			return settings;
		}

		public void SaveUserSettings(UserSettings settings)
		{
			_storage.UpdateStoredObject (UserSettings, settings);

			// Reading back through JSON gives a separate object, so later changes to the passed-in
			// settings don't alter the cached copy.
			this.settings = _storage.GetStoredObject<UserSettings> (UserSettings);
		}
	}
}
