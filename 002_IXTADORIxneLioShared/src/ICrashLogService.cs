/*
 * Severity levels and a crash-log contract for recording exceptions and attaching user identity.
 */
using System;

namespace IXTADOR.IxneLio.Shared{
    public enum Severity {
        Warning,
        Error,
        Critical
    }

    public interface ICrashLogService{
        void LogException(Exception e, Severity s);
        void RegisterCrashlyticsUserInfo(string email, string userName, string userId);
    }
}
