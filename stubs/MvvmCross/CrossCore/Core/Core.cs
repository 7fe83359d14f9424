// Stands in for MvvmCross 3 (Cirrious.CrossCore.Core): main-thread dispatching, value event args, helpers.
using System;
using Cirrious.CrossCore.Core;

namespace Cirrious.CrossCore.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }

    /// <summary>
    /// Finds the main-thread dispatcher (the MvxSingleton instance, else one registered in IoC) and runs
    /// the action through it; with none, the action runs inline.
    /// </summary>
    public abstract class MvxMainThreadDispatchingObject
    {
        protected IMvxMainThreadDispatcher Dispatcher
        {
            get
            {
                var dispatcher = MvxSingleton<IMvxMainThreadDispatcher>.Instance;
                if (dispatcher != null)
                    return dispatcher;
                return Mvx.TryResolve<IMvxMainThreadDispatcher>(out var resolved) ? resolved : null;
            }
        }

        protected void InvokeOnMainThread(Action action)
        {
            var dispatcher = Dispatcher;
            if (dispatcher != null)
                dispatcher.RequestMainThreadAction(action);
            else
                action();
        }
    }

    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    public static class MvxObjectExtensions
    {
        public static void DisposeIfDisposable(this object thing)
        {
            (thing as IDisposable)?.Dispose();
        }
    }
}
