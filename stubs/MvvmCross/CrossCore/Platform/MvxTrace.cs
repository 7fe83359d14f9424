// Stands in for MvvmCross 3 (Cirrious.CrossCore.Platform): tracing to the console.
using System;

namespace Cirrious.CrossCore.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public static class MvxTrace
    {
        /// <summary>Lowest level written; Diagnostic by default.</summary>
        public static MvxTraceLevel MinimumLevel { get; set; } = MvxTraceLevel.Diagnostic;

        public static void Trace(string message, params object[] args) => Trace(MvxTraceLevel.Diagnostic, message, args);

        public static void Warning(string message, params object[] args) => Trace(MvxTraceLevel.Warning, message, args);

        public static void Error(string message, params object[] args) => Trace(MvxTraceLevel.Error, message, args);

        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
            => Trace(level, tag + ": " + message, args);

        public static void Trace(MvxTraceLevel level, string message, params object[] args)
        {
            if (level < MinimumLevel)
                return;
            var text = args == null || args.Length == 0 ? message : SafeFormat(message, args);
            // This stub always writes to the standard error stream, while MvvmCross passes trace
            // text to the IMvxTrace implementation that the platform setup supplies.
            Console.Error.WriteLine("mvx:" + level + ": " + text);
        }

        internal static string SafeFormat(string message, object[] args)
        {
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(", ", args);
            }
        }
    }
}
