using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using LogType = IXTADOR.IxneLio.Shared.Business2.LogService.LogType;
using IXTADOR.IxneLio.Shared.Services.LogSynchronization;
using Xamarin;

namespace IXTADOR.IxneLio.Shared
{
    public class Log
    {
#if DEBUG
        public const bool RELEASE = false;
#else
        public const bool RELEASE = true;
#endif

        /// <summary>
        /// Hands the exception to the registered crash log service.
        /// </summary>
        public static void LogException(Exception exception, Severity severity = Severity.Error)
        {
            Mvx.Resolve<ICrashLogService>().LogException(exception, severity);
        }

        public static void RegisterCrashlyticsUserInfo(string email, string userName, string userId)
        {
            Mvx.Resolve<ICrashLogService>().RegisterCrashlyticsUserInfo(email, userName, userId);
        }

        /// <summary>
        /// A null exception falls back to the message-only overload, so nothing is lost.
        /// </summary>
        public static void Error(Exception exception, string message, params object[] args)
        {
            if(exception == null)
            {
                Error(message, args);
                return;
            }
            var embeddedMessage = $"{FormatMessage(message, args)}\n{exception}";
            WriteLogMessage($"ERROR: {embeddedMessage}", LogType.Error);
        }

        public static void Error(string message, params object[] args)
        {
            var embeddedMessage = FormatMessage(message, args);
            WriteLogMessage($"ERROR: {embeddedMessage}", LogType.Error);
        }

        public static void Info(string message, params object[] args)
        {
            var embeddedMessage = FormatMessage(message, args);
            WriteLogMessage($"INFO: {embeddedMessage}", LogType.Debug);
        }

        public static void Debug(string message, params object[] args)
        {
            WriteLogMessage($"DEBUG: {FormatMessage(message, args)}", LogType.Verbose);
        }

        /// <summary>
        /// A malformed format string or a mismatch with the arguments does not throw; the raw
        /// message is returned with the arguments joined by commas.
        /// </summary>
        private static string FormatMessage(string message, object [] args)
        {
            try
            {
                return string.Format(message, args);
            }
            catch (Exception)
            {
                return message + string.Join(", ", args);
            }
        }

        private static void WriteLogMessage(string message, LogType logType)
        {
            // Prefixes the UTC time and the current task id, or "?" when no task is running.
            message = $"{DateTime.UtcNow} [{(Task.CurrentId.HasValue ? Task.CurrentId.Value.ToString() : "?")}] {message}";
            WriteToLogService(message, logType);
        }

        private static void WriteToLogService(string message, LogType logType)
        {
            // Only errors are reported to Insights and queued for log sync; failures there are
            // swallowed so that logging never throws.
            if (logType == LogType.Error)
            {
                try
                {
                    Xamarin.Insights.Report(new Exception(message), Xamarin.Insights.Severity.Error);

                    var sync = Cirrious.CrossCore.Mvx.Resolve<ILogSynchronizationService>();
                    sync?.AddLog(message, logType);
                }
                catch (Exception)
                {
                }
            }
            else if (logType == LogType.Warn)
            {
                Xamarin.Insights.Report(new Exception(message), Xamarin.Insights.Severity.Warning);
            }
        }
    }
}
