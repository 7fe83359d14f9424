/*
 * Generic wrapper that runs an async call against a T, with optional message overrides keyed by
 * int and a flag named ignoreGameCenterUnavailable.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IService<T>
    {
        Task<K> Invoke<K>(System.Func<T, Task<K>> m, IReadOnlyDictionary<int, Literal> messageOverrides = null, bool ignoreGameCenterUnavailable = false);
    }
}
