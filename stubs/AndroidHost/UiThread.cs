// Stands in for the Android device/OS host: the app's one UI thread (the main looper) and its queue of posted work.
// It is also the thread's SynchronizationContext, so awaits on the UI thread come back to it.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace AndroidHost
{
    public sealed class UiThread : SynchronizationContext, IDisposable
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;
        int pending;
        long lastWork = Environment.TickCount64;

        /// <summary>Called with an exception that posted work threw (an uncaught exception on the main looper).</summary>
        public Action<Exception> Crash { get; set; }

        public UiThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Ends the loop once the queued work has run.</summary>
        public void Dispose() => queue.CompleteAdding();

        public bool IsCurrent => Thread.CurrentThread == thread;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var work in queue.GetConsumingEnumerable()) Run(work);
        }

        void Run(Action work)
        {
            try { work(); }
            catch (Exception e) { Crash?.Invoke(e); }
            finally { Interlocked.Decrement(ref pending); Volatile.Write(ref lastWork, Environment.TickCount64); }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref pending);
            Volatile.Write(ref lastWork, Environment.TickCount64);
            try { queue.Add(() => d(state)); }
            catch (InvalidOperationException) { Interlocked.Decrement(ref pending); } // ended by Dispose
        }

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>How long Invoke waits for the UI thread before it reports the app as not responding.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>Runs the function on the UI thread and waits for it; its exception is thrown here.</summary>
        public T Invoke<T>(Func<T> f)
        {
            if (IsCurrent) return f();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(_ => { try { done.SetResult(f()); } catch (Exception e) { done.SetException(e); } }, null);
            if (!((IAsyncResult)done.Task).AsyncWaitHandle.WaitOne(Timeout))
                throw new InputException("the app is not responding: its UI thread has been busy for " + Timeout.TotalSeconds + " s");
            return done.Task.GetAwaiter().GetResult();
        }

        public void Invoke(Action a) => Invoke<object>(() => { a(); return null; });

        /// <summary>Waits until nothing is queued and nothing has been posted for <paramref name="quiet"/>, at most <paramref name="max"/>.
        /// On the UI thread itself it runs what is queued. Returns false when still busy at the end.</summary>
        public bool WaitIdle(TimeSpan quiet, TimeSpan max)
        {
            if (IsCurrent)
            {
                while (queue.TryTake(out var work)) Run(work);
                return true;
            }
            long end = Environment.TickCount64 + (long)max.TotalMilliseconds;
            while (Environment.TickCount64 < end)
            {
                if (Volatile.Read(ref pending) == 0 && Environment.TickCount64 - Volatile.Read(ref lastWork) >= quiet.TotalMilliseconds) return true;
                Thread.Sleep(10);
            }
            return false;
        }
    }
}
