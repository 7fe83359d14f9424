/*
 * Decorates another IService<T> by checking network availability before each call, forwarding to
 * the inner service only when a connection is reported and otherwise failing at once with a
 * ServiceOperationFailedException.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.HighScores
{
	public class NetworkService<T> : IService<T>
	{
		private readonly IService<T> innerService;
		private readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;

		public NetworkService (IService<T> innerService, INetworkConnectionStatusProvider networkConnectionStatusProvider)
		{
			this.innerService = innerService;
			this.networkConnectionStatusProvider = networkConnectionStatusProvider;
		}

		public Task<TResult> Invoke<TResult>(System.Func<T, Task<TResult>> m,
            IReadOnlyDictionary<int, Literal> messageOverrides = null,
            bool ignoreGameCenterUnavailable = false)
		{
			// The method is not async, so this exception is thrown by the call itself rather than
			// carried in the returned task, and m is never invoked.
			if (!this.networkConnectionStatusProvider.IsNetworkAvailable ()) {
				throw new ServiceOperationFailedException (new Literal (nameof(Resources.SharedStrings.NetworkError)));
			}

			// The caller's ignoreGameCenterUnavailable is passed on to the inner service.
			return this.innerService.Invoke (m, messageOverrides, ignoreGameCenterUnavailable);
		}

	    /// <summary>
	    /// Overload with a caller-chosen error message for the offline case; online calls reach the
	    /// inner service with no message overrides and the flag off.
	    /// </summary>
	    public Task<TResult> Invoke<TResult>(System.Func<T, Task<TResult>> m, Literal errorMessage)
	    {
            if (!this.networkConnectionStatusProvider.IsNetworkAvailable())
	        {
	            throw new ServiceOperationFailedException(errorMessage);
	        }

            return this.innerService.Invoke(m, null, false);
	    }
	}
}
