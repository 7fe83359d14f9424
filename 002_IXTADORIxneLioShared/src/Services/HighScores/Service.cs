/*
 * Runs a delegate against a held service object and turns both exceptions and non-zero
 * ServiceResult status codes into typed exceptions. Invoke starts the first attempt through
 * InvokeService, which calls m, wraps anything m throws, and then inspects the result. Status 5
 * triggers exactly one more call of m, through recursion with retry set. Results that are not a
 * ServiceResult, or that have status 0, are returned unchanged.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
    public class Service<T> : IService<T>
    {
        private readonly T service;

        public Service(T service)
        {
            this.service = service;
        }

        public virtual async Task<TResult> Invoke<TResult>(Func<T, Task<TResult>> m,
            IReadOnlyDictionary<int, Literal> messageOverrides = null,
            bool ignoreGameCenterUnavailable = false)
        {
            Log.Debug("Invoking service - first attempt {0}...", typeof(T).Name);
            return await this.InvokeService(m, messageOverrides, false, ignoreGameCenterUnavailable);
        }

        private async Task<TResult> InvokeService<TResult>(Func<T, Task<TResult>> m,
            IReadOnlyDictionary<int, Literal> messageOverrides,
            bool retry = false, bool ignoreGameCenterUnavailable = false)
        {
            TResult serviceResult;
            try
            {
                serviceResult = await m(this.service);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Unknown error when invoking service {0}", typeof(T).Name);
                throw new ServiceOperationFailedException(new Literal(nameof(Resources.SharedStrings.UndefinedError),
                                                          ex.Message), ex);
            }

            // Only ServiceResult values carry a status, so other TResult types skip all checks.
            // The exceptions thrown below are outside the try block, so they reach the caller
            // unwrapped.
            var result = serviceResult as ServiceResult;
            if (result != null && result.StatusCode != 0)
            {
                Log.Error("Error when invoking service {0}. StatusCode: {1}, Retry = {2}",
                    typeof(T).Name, result.StatusCode, retry);

                // Example: the first call gets 5, so m runs again. If the second call also gets 5,
                // retry is now true, so control falls through and throws NetworkFailException
                // unless the flag is set.
                if (!retry && result.StatusCode == 5)
                {
                    Log.Debug("Invoking service - second attempt {0}...", typeof(T).Name);
                    return await this.InvokeService(m, messageOverrides, true, ignoreGameCenterUnavailable);
                }
                // With the flag set, any non-zero result is returned to the caller instead of
                // throwing.
                if (ignoreGameCenterUnavailable)
                {
                    return serviceResult;
                }
                if (result.StatusCode == 13)
                {
                    throw new UserUnauthorizedException(new Literal(nameof(Resources.SharedStrings.SessionExpired)));
                }
                else if (result.StatusCode == 1 || result.StatusCode == 5)
                {
                    throw new NetworkFailException(new Literal(nameof(Resources.SharedStrings.NetworkError)));
                }
                else
                {
                    throw new ServiceOperationFailedException(result.GetStatusCodeMessage(messageOverrides), result.StatusCode);
                }
            }

            Log.Debug("Service {0} invoked successfully", typeof(T).Name);
            return serviceResult;
        }
    }
}
