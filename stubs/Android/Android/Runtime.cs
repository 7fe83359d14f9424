// Stand-in for Xamarin.Android's Android.Runtime: handle ownership, [GeneratedEnum], JavaCast, the unhandled-exception hook, resource ids.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership { }
    public interface IJavaObject : IDisposable { }
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }
    public class RaiseThrowableEventArgs : EventArgs { public RaiseThrowableEventArgs(Exception e) { Exception = e; } public Exception Exception { get; } public bool Handled { get; set; } }
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
        public static bool RaiseUnhandled(Exception e) { var a = new RaiseThrowableEventArgs(e); UnhandledExceptionRaiser?.Invoke(null, a); return a.Handled; }
    }
    public static class ResourceIdManager { public static void UpdateIdValues() { } }
    /// <summary>
    /// A plain C# cast here: the wrong type gives null, where Xamarin.Android's JavaCast throws
    /// InvalidCastException.
    /// </summary>
    public static class Extensions { public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => instance as T; }
}
