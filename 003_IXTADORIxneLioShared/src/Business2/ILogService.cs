/*
 * Log takes a message, an exception, a log type and an optional user id, while the caller
 * attributes fill in the line, file and member name from each call site.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface ILogService
    {
         Task<bool> Log(string message, Exception ex, Business2.LogService.LogType logType, 
            string userId = null, [CallerLineNumber]int callerLineNumber = 0, [CallerFilePath]string callerFilePath = null, [CallerMemberName]string callerName = null);
    }
}
