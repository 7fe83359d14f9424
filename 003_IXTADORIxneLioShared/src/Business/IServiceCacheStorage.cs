/*
 * Gets and sets JSON strings by key asynchronously; Set reports its outcome as a bool.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business
{
    public interface IServiceCacheStorage
    {
        Task<string> Get(string key);
        Task<bool> Set(string key, string json);
    }
}
