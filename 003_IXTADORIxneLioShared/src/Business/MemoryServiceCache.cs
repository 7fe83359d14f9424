using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Keeps the cached JSON in memory for the life of the instance. A missing key throws
    /// KeyNotFoundException.
    /// </summary>
    public class MemoryServiceCache : IServiceCacheStorage
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public Task<string> Get(string key)
        {
            return Task.FromResult(values[key]);
        }

        public Task<bool> Set(string key, string json)
        {
            values[key] = json;
            return Task.FromResult(true);
        }
    }
}
