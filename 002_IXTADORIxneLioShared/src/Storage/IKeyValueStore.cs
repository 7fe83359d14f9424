/*
 * Stores string values by string key, with Clear to remove every entry.
 */
namespace IXTADOR.IxneLio.Shared.Storage
{
    public interface IKeyValueStore
    {
        void Set(string key, string value);

        string Get(string key);

        void Clear();
    }
}
