/*
 * Declares asynchronous logging of a message with an optional exception, log type and user,
 * reporting success as a bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public interface ILogService
    {
        /// <summary>
        /// The compiler fills in the caller's line number, file path and member name at each call
        /// site when these arguments are omitted, so callers normally pass only the first four.
        /// </summary>
        Task<bool> Log(string message, Exception ex,
            LogService.LogType logType, string userId = null,
            [CallerLineNumber] int callerLineNumber = 0, [CallerFilePath] string callerFilePath = null, [CallerMemberName] string callerName = null);
    }
}
