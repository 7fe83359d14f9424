/*
 * Stores string values under string keys in an Android SharedPreferences file chosen by name,
 * opened in private mode on every call. Set and Clear make their changes through an editor and
 * commit it before returning.
 */
using Android.Content;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Android.Storage
{
    public class AndroidSharedPreferencesKeyValueStore : IKeyValueStore
    {
        private readonly Context context;
        private readonly string name;

        public AndroidSharedPreferencesKeyValueStore(Context context, string name)
        {
            this.context = context;
            this.name = name;
        }

        public void Set(string key, string value)
        {
            var editor = this.context.GetSharedPreferences(name, FileCreationMode.Private).Edit();

			if (value == null)
			{
				editor.Remove(key);
			}

            editor.PutString(key, value);
            editor.Commit();
        }

        public string Get(string key)
        {
            // A key that was never set reads back as string.Empty, not null.
            return this.context.GetSharedPreferences(name, FileCreationMode.Private).GetString(key, string.Empty);
        }

		public void Clear()
		{
			var editor = this.context.GetSharedPreferences(name, FileCreationMode.Private).Edit();
			editor.Clear();
            editor.Commit();
		}
    }
}
