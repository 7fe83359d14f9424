/*
 * Reads and writes a typed object stored under a string key.
 */
namespace IXTADOR.IxneLio.Shared.Storage
{
    public interface IDataStorage
    {
        T GetStoredObject<T>(string key);

        void UpdateStoredObject<T>(string key, T value);
    }
}
