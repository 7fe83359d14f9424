/*
 * Writes a diagnostic entry to the LogItem table through the shared MSConnectionManager.MSClient
 * instead of a per-call session. It returns true after a successful insert and false on any
 * failure, so logging does not throw into its caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Microsoft.WindowsAzure.MobileServices;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public class LogService : ILogService
    {
        /// <summary>
        /// Stored in the record by its name, for example "Warning", through ToString.
        /// </summary>
        public enum LogType
        {
            Error,
            Warning,
            Info,
            Debug
        }

        /// <summary>
        /// The compiler fills in the caller's line, file path and member name, so callers leave
        /// these three parameters out.
        /// </summary>
        public async Task<bool> Log(string message, Exception ex, LogType logType, string userId = null, [CallerLineNumber] int callerLineNumber = 0, [CallerFilePath] string callerFilePath = null, [CallerMemberName] string callerName = null)
        {
            try
            {
                IMobileServiceTable<LogItem> logTable;
                logTable = MSConnectionManager.MSClient.GetTable<LogItem>();

                var logItem = new LogItem
                {
                    UserId = userId,
                    Message = message,
                    StackTrace = ex != null ? ex.StackTrace : string.Empty,
                    ExceptionMessage = ex != null ? ex.Message : string.Empty,
                    InnerExceptionMessage = ex != null && ex.InnerException != null ? ex.InnerException.Message : string.Empty,
                    LogType = logType.ToString(),
                    CallerInfo = string.Format("{0}: {1} at line:{2}", callerFilePath, callerName, callerLineNumber)
                };

                await logTable.InsertAsync(logItem);
                return true;
            }
            catch (Exception) { }
            return false;
        }
    }
}
