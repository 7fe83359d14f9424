/*
 * Calls a wrapped T through an async delegate m, with optional per-status-code message overrides
 * and a flag that lets implementations return failed results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public interface IService<out T>
    {
        Task<TResult> Invoke<TResult>(Func<T, Task<TResult>> m,
            IReadOnlyDictionary<int, Literal> messageOverrides = null,
            bool ignoreGameCenterUnavailable = false);
    }
}
