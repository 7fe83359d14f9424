// Stand-in for Android.OS: Bundle (a key/value map), Build, Handler/Looper (Post runs the action), Environment, Parcelable markers.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Bundle() { }
        public Bundle(int capacity) { }
        public Bundle(Bundle other) { if (other != null) foreach (var kv in other.values) values[kv.Key] = kv.Value; }
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public ICollection<string> KeySet() => values.Keys;
        public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        internal void Put(string key, object value) => values[key] = value;
        T Get<T>(string key, T def) => values.TryGetValue(key, out var v) && v is T t ? t : def;
        public void PutString(string key, string value) => values[key] = value;
        public void PutInt(string key, int value) => values[key] = value;
        public void PutBoolean(string key, bool value) => values[key] = value;
        public void PutAll(Bundle other) { foreach (var kv in other.values) values[kv.Key] = kv.Value; }
        public string GetString(string key) => Get<string>(key, null);
    }
    public interface IBinder : Android.Runtime.IJavaObject { }
    public class Binder : Java.Lang.Object, IBinder { }
    public interface IParcelable : Android.Runtime.IJavaObject { }
    public enum BuildVersionCodes { Lollipop = 21, M = 23, P = 28}
    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed to "9" and P (28) unless the host sets them, unlike Android, which reports the
            /// device's version.
            /// </summary>
            public static string Release { get; set; } = "9";
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
            public static int Sdk => (int)SdkInt;
        }
    }
    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }
    public class Handler : Java.Lang.Object
    {
        public Handler() { } public Handler(Looper looper) { Looper = looper; }
        public Looper Looper { get; } = Looper.MainLooper;
        public bool Post(Action action) { Android.App.Application.SynchronizationContext.Post(_ => action?.Invoke(), null); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Delayed(action, delayMillis); return true; }
        readonly HashSet<Action> cancelled = new HashSet<Action>();
        void Delayed(Action action, long ms)
        {
            System.Threading.Tasks.Task.Delay((int)Math.Max(0, ms)).ContinueWith(_ =>
            {
                lock (cancelled) if (cancelled.Remove(action)) return;
                Android.App.Application.SynchronizationContext.Post(__ => action(), null);
            });
        }
    }
    public static class Environment
    {
        /// <summary>
        /// Points at the host's temp folder here, unlike Android's shared external storage.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory { get; set; } = new Java.IO.File(System.IO.Path.GetTempPath());
    }
}
