/*
 * Provides three command types built on MvvmCross commands. Their static Execute helpers drop any
 * call that arrives within a rate-limit window of the last call they accepted. Each class keeps
 * its own static timestamp, and Command<T> keeps a separate one for each type argument.
 * Constructed command instances are not throttled by this code; only the static helpers check the
 * window.
 */
using System;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared
{
    public class Command<T> : MvxCommand<T>
    {
        /// <summary>
        /// Setting this to TimeSpan.Zero turns throttling off for this closed type.
        /// </summary>
        public static TimeSpan ExecutionRateLimit = TimeSpan.FromMilliseconds(400);
        /// <summary>
        /// This field is static, so all callers of Command&lt;T&gt;.Execute with the same T share
        /// one window. It starts at MinValue, so the first call always runs.
        /// </summary>
        private static DateTime lastExecutionTime = DateTime.MinValue;

        public Command(Action<T> execute) : base(execute)
        {
        }

        public static void Execute(Action execute)
        {
            // Wraps the parameterless action so that it goes through the same rate check as the
            // generic overload.
            Command<T>.Execute<object>(_ => { execute(); }, null);
        }

        public static void Execute<T0>(Action<T0> execute, T0 a)
        {
            if (!CanExecuteAgain())
            {
                return;
            }

            // The time is stored before the action runs, so an action that throws still starts a
            // new window.
            lastExecutionTime = DateTime.UtcNow;
            execute(a);
        }

        private static bool CanExecuteAgain()
        {
            // With a 400 ms limit, a call 300 ms after the last accepted one is dropped, and one
            // 500 ms after runs. A call at exactly 400 ms is dropped because the comparison is
            // strict.
            return ExecutionRateLimit == TimeSpan.Zero || lastExecutionTime.Add(ExecutionRateLimit) < DateTime.UtcNow;
        }
    }

    public class LongDoubleTapAvoidCommand : MvxCommand
    {
        /// <summary>
        /// Its window is three times longer than Command's, and its timestamp is separate from the
        /// other two classes.
        /// </summary>
        public static TimeSpan ExecutionRateLimit = TimeSpan.FromMilliseconds(1200);
        private static DateTime lastExecutionTime = DateTime.MinValue;

        public LongDoubleTapAvoidCommand(Action execute) : base(execute)
        {
        }

        public static void Execute(Action execute)
        {
            LongDoubleTapAvoidCommand.Execute<object>(_ => { execute(); }, null);
        }

        public static void Execute<T>(Action<T> execute, T a)
        {
            if (!CanExecuteAgain())
            {
                return;
            }

            lastExecutionTime = DateTime.UtcNow;
            execute(a);
        }

        private static bool CanExecuteAgain()
        {
            return ExecutionRateLimit == TimeSpan.Zero || lastExecutionTime.Add(ExecutionRateLimit) < DateTime.UtcNow;
        }
    }

    public class Command : MvxCommand
    {
        public static TimeSpan ExecutionRateLimit = TimeSpan.FromMilliseconds(400);
        /// <summary>
        /// This timestamp is independent of Command&lt;T&gt; and LongDoubleTapAvoidCommand, so a
        /// call through one does not block the others.
        /// </summary>
        private static DateTime lastExecutionTime = DateTime.MinValue;

        public Command(Action execute) : base(execute)
        {
        }

        /// <summary>
        /// The canExecute delegate goes to MvxCommand. It is separate from the rate limit used by
        /// the static Execute helpers.
        /// </summary>
        public Command(Action execute, Func<bool> canExecute) : base(execute, canExecute)
        {
        }

        public static void Execute(Action execute)
        {
            Command.Execute<object>(_ => { execute(); }, null);
        }

        public static void Execute<T>(Action<T> execute, T a)
        {
            if (!CanExecuteAgain())
            {
                return;
            }

            lastExecutionTime = DateTime.UtcNow;
            execute(a);
        }

        private static bool CanExecuteAgain()
        {
            return ExecutionRateLimit == TimeSpan.Zero || lastExecutionTime.Add(ExecutionRateLimit) < DateTime.UtcNow;
        }
    }
}
