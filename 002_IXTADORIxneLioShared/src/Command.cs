using System;
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared
{
	public partial class GodModeCommand : MvxCommand
	{
		/// <summary>
		/// Per-instance lock object, while the two flags below are static and so shared by every
		/// instance.
		/// </summary>
		private readonly object mObjGodModeLock = new object();
		private static bool _mIsGodModeDeactivationTriggered;
		private static bool _mIsGodModeActivationTriggered;
	}

	/// <summary>
	/// Command pattern implements ICommand used by MVVM Bindings
	/// </summary>
	public partial class Command<T> : MvxCommand<T>
	{
        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <param name="execute">function to be executed</param>
		public static void Execute(Action execute)
		{
			// The wrapper ignores the command parameter, so passing null is fine; execute runs
			// synchronously through the MvxCommand binding path.
			var command = new Command<T>(obj => execute());
			command.Execute(null);
		}

        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <typeparam name="T0">generic type of the action parameter</typeparam>
        /// <param name="execute">function to be executed</param>
        /// <param name="p">parameter for action</param>
		public static void Execute<T0>(Action<T0> execute, T0 p)
		{
			// The parameter p is captured in the closure at creation, so the value passed here is
			// used, not the one given to Execute.
			var command = new Command<T>(obj => execute(p));
			command.Execute(null);
		}
	}

	/// <summary>
	/// Command pattern implements ICommand used by MVVM Bindings
	/// </summary>
	public partial class LongDoubleTapAvoidCommand : MvxCommand
	{
        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <param name="execute">function to be executed</param>
		public static void Execute(Action execute)
		{
			// Each call builds a new command instance, so any per-instance state in it does not
			// carry over between calls.
			var command = new LongDoubleTapAvoidCommand(() => execute());
			command.Execute(null);
		}

        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <typeparam name="T">generic type of the action parameter</typeparam>
        /// <param name="execute">function to be executed</param>
        /// <param name="p">parameter for action</param>
		public static void Execute<T>(Action<T> execute, T p)
		{
			// p is captured when the command is built; the null passed to Execute is never
			// forwarded to the action.
			var command = new LongDoubleTapAvoidCommand(() => execute(p));
			command.Execute(null);
		}
	}

	/// <summary>
	/// Command pattern implements ICommand used by MVVM Bindings
	/// </summary>
	public partial class Command : MvxCommand
	{
        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <param name="execute">function to be executed</param>
		public static void Execute(Action execute)
		{
			// Wraps the action in a parameterless MvxCommand so it runs the same way a bound
			// command would.
			var command = new Command(() => execute());
			command.Execute(null);
		}

        /// <summary>
        /// Execute the pattern with an action
        /// </summary>
        /// <typeparam name="T">generic type of the action parameter</typeparam>
        /// <param name="execute">function to be executed</param>
        /// <param name="p">parameter for action</param>
		public static void Execute<T>(Action<T> execute, T p)
		{
			var command = new Command(() => execute(p));
			command.Execute(null);
		}
	}
}
