/*
 * Declares log severities, where Warn and ERROR share the values of Warning and Error, and a Log
 * method that ignores its arguments and completes with true without making any request.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class LogService : BaseService, ILogService
	{
		public enum LogType {
			Error,
			Warning,
			Info,
			Debug,
			Verbose,
			Warn = Warning,
			ERROR = Error
		}

		public async Task<bool> Log(
			string message,
			Exception ex,
			LogType logType,
			string userId = null,
			[CallerLineNumber] int callerLineNumber = 0,
			[CallerFilePath] string callerFilePath = null,
			[CallerMemberName] string callerName = null)
		{
			return true;
		}
	}
}
