// Stand-in for Android.App: Activity (runs its lifecycle when the host calls it through the Perform* methods), Application,
// services, manifest attributes, dialogs, notifications, ActivityManager.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; } public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ServiceAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; } public string[] Categories { get; set; }
    }

    public class Application : ContextWrapper
    {
        public Application() { Current ??= this; }
        public Application(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : this() { }
        static Context context;
        static Application Current;
        /// <summary>The application context; the host may set it.</summary>
        public static Context Context { get => context ??= Current ?? new Application(); set => context = value; }
        public static System.Threading.SynchronizationContext SynchronizationContext { get; set; } = new System.Threading.SynchronizationContext();
        public virtual void OnCreate() { }
        public override Context ApplicationContext => this;
    }

    public class Activity : ContextThemeWrapper
    {
        public Activity() { }
        public Activity(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public Intent Intent { get; set; } = new Intent();
        public virtual Window Window { get; } = new Window();
        public virtual Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        public virtual Application Application => Application.Context as Application;
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public View CurrentFocus { get; set; }
        public View ContentView { get; private set; }
        public int TaskId { get; set; } = 1;
        public override Context ApplicationContext => Application.Context;
        public virtual void SetContentView(int layoutResId) => SetContentView(LayoutInflater.Inflate(layoutResId, null));
        public virtual void SetContentView(View view) { ContentView = view; var decor = (ViewGroup)Window.DecorView; decor.RemoveAllViews(); if (view != null) decor.AddView(view); }
        public virtual View FindViewById(int id) => Window.DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        /// <summary>Runs at once on the UI thread, else posts to it.</summary>
        public void RunOnUiThread(Action action)
        {
            if (System.Threading.SynchronizationContext.Current == Application.SynchronizationContext) action?.Invoke();
            else Application.SynchronizationContext.Post(_ => action?.Invoke(), null);
        }
        public virtual void Finish() { IsFinishing = true; Finished?.Invoke(this, EventArgs.Empty); }
        /// <summary>Raised when the activity asks to be finished; the host removes it.</summary>
        public static event EventHandler Finished;
        /// <summary>
        /// The request code is dropped and this behaves as a plain StartActivity. Android would
        /// later call OnActivityResult when the started activity finishes; here that happens only
        /// if the host calls PerformActivityResult.
        /// </summary>
        public virtual void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);
        public virtual void StartActivityForResult(Type type, int requestCode) => StartActivity(type);
        /// <summary>
        /// Permissions are granted at once here: OnRequestPermissionsResult runs synchronously
        /// inside this call and reports Granted for every name. Android instead shows a prompt and
        /// delivers the result later, and some permissions may come back denied.
        /// </summary>
        public virtual void RequestPermissions(string[] permissions, int requestCode) => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Android.Content.PM.Permission.Granted));
        public virtual void OnBackPressed() => Finish();
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void OnLowMemory() { }
        // Lifecycle: the host calls these through the Perform* methods below.
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        /// <summary>
        /// IsDestroyed becomes true here only if an override calls base.OnDestroy. Android sets it
        /// on its own and throws when an override skips the base call.
        /// </summary>
        protected virtual void OnDestroy() { IsDestroyed = true; }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnNewIntent(Intent intent) { }
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() { OnResume(); OnPostResume(); var m = Resources.DisplayMetrics; Window.DecorView.AttachAsWindowRoot(true, m.WidthPixels, m.HeightPixels); }
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();
        public void PerformDestroy() { OnDestroy(); Window.DecorView.AttachAsWindowRoot(false, 0, 0); }
        public void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
        public void PerformRestoreInstanceState(Bundle savedInstanceState) => OnRestoreInstanceState(savedInstanceState);
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        public void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }
    public class ContextThemeWrapper : ContextWrapper { }

    public abstract class Service : ContextWrapper
    {
        public abstract IBinder OnBind(Intent intent);
    }
    public abstract class IntentService : Service
    {
        protected abstract void OnHandleIntent(Intent intent);
        public override IBinder OnBind(Intent intent) => null;
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public static event EventHandler Shown;
        public event EventHandler DismissEvent;
        public virtual void Show() { IsShowing = true; Shown?.Invoke(this, EventArgs.Empty); }
        public virtual void Dismiss() { IsShowing = false; DismissEvent?.Invoke(this, EventArgs.Empty); }
        public event EventHandler CancelEvent;
        public virtual void Cancel() { CancelEvent?.Invoke(this, EventArgs.Empty); Dismiss(); }
        public bool Cancelable { get; private set; } = true;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public View ContentView { get; private set; }
        public virtual void SetContentView(View view) => ContentView = view;
        public string Title { get; set; }
    }
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context) { }
        public string Message { get; set; }
        public string[] Items { get; set; }
        public EventHandler<DialogClickEventArgs> ItemHandler { get; set; }
        public Dictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> Buttons { get; } = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();
        /// <summary>Lets the host pick an item or press a button (-1 positive, -2 negative, -3 neutral).</summary>
        public void Click(int which) { if (Buttons.TryGetValue(which, out var b)) b.handler?.Invoke(this, new DialogClickEventArgs(which)); else ItemHandler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); }
        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { dialog.Items = items; dialog.ItemHandler = handler; return this; }
            /// <summary>
            /// Create returns the same dialog every time it is called, unlike Android's builder,
            /// which makes a new dialog on each call.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        public Intent Intent { get; private set; }
        /// <summary>
        /// The request code and flags are ignored, and each call wraps the intent in a new object.
        /// Android can instead return an existing matching PendingIntent, depending on the flags.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
    }
    [Flags] public enum PendingIntentFlags { }
    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; } public string Text { get; set; } public PendingIntent ContentIntent { get; set; }
        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            /// <summary>
            /// The icon and the auto-cancel flag are dropped in this stub. Only the title, text and
            /// content intent are kept on the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Notification => n;
        }
    }
    public class NotificationManager : Java.Lang.Object
    {
        public Dictionary<int, Notification> Shown { get; } = new Dictionary<int, Notification>();
        /// <summary>
        /// Nothing is displayed here; the notification is only recorded under its id. A later
        /// Notify with the same id replaces the earlier one, as on Android.
        /// </summary>
        public void Notify(int id, Notification notification) => Shown[id] = notification;
    }
    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>
        /// These are fixed figures, unlike Android, which reports the device's current memory.
        /// Available memory is 512L &lt;&lt; 20 = 536,870,912 bytes, the total is 2 GiB and the
        /// threshold is 64 MiB.
        /// </summary>
        public void GetMemoryInfo(MemoryInfo outInfo) { outInfo.AvailMem = 512L << 20; outInfo.TotalMem = 2048L << 20; outInfo.Threshold = 64L << 20; }
        public class MemoryInfo : Java.Lang.Object { public long AvailMem { get; set; } public long TotalMem { get; set; } public long Threshold { get; set; } }
    }
}

namespace Android.Content.PM { public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 } }

