/*
 * Stores objects as JSON text in a key-value store. Reads deserialize the stored text and return
 * the type's default when nothing or an empty string is stored; writes serialize the value under
 * its key. Key holds the key names that callers use.
 */
using IXTADOR.IxneLio.Shared.Extensions;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Storage
{
    public class DataStorage : IDataStorage
    {
        private readonly IKeyValueStore keyValueStore;

        public DataStorage(IKeyValueStore keyValueStore)
        {
            this.keyValueStore = keyValueStore;
        }

		public T GetStoredObject<T> (string key)
        {
            string serializedStore = keyValueStore.Get(key);
            // Missing or empty text gives default(T), for example null for a class or 0 for an
            // int.
            if (serializedStore.IsNullOrEmpty())
                return default(T);
            
            return JsonConvert.DeserializeObject<T>(serializedStore);
        }

		public void UpdateStoredObject<T> (string key, T value)
        {
			if (value == null) 
			{
				keyValueStore.Set(key, null);
			}
			keyValueStore.Set(key, JsonConvert.SerializeObject(value));
        }

        #region Key

        public static class Key
        {
            public const string SelectedScoreKey = "Scores.SelectedScore";

            public const string RallaraTotalMonthsDictionaryKey = "rallaraYears";

            public const string SelectedBaseAgeKey = "ChooseMyAge.SelectedBaseAge";
        }

        #endregion
    }
}
