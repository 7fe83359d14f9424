// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res: contexts (system services, started intents),
// intents carrying extras, shared preferences with an editor (kept as JSON files in the data folder the host gives, else in
// memory only), resources with display metrics, clipboard, package manager.
using System;
using System.Collections.Generic;
using System.IO;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0}
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, ClearTop = 0x4000000, ClearTask = 0x8000, SingleTop = 0x20000000, ExcludeFromRecents = 0x800000, GrantReadUriPermission = 1 }

    public abstract class Context : Java.Lang.Object
    {
        public const string AudioService = "audio", ClipboardService = "clipboard", InputMethodService = "input_method",
            ConnectivityService = "connectivity", NotificationService = "notification", ActivityService = "activity",
            TelephonyService = "phone", LayoutInflaterService = "layout_inflater";
        public static Func<Context, string, object> SystemServiceFactory { get; set; }
        readonly Dictionary<string, object> services = new Dictionary<string, object>();
        public virtual object GetSystemService(string name)
        {
            if (services.TryGetValue(name, out var s)) return s;
            s = SystemServiceFactory?.Invoke(this, name) ?? DefaultService(name);
            if (s != null) services[name] = s;
            return s;
        }
        object DefaultService(string name) => name switch
        {
            AudioService => new Android.Media.AudioManager(),
            ClipboardService => new ClipboardManager(),
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            ConnectivityService => new Android.Net.ConnectivityManager(),
            NotificationService => new Android.App.NotificationManager(),
            ActivityService => new Android.App.ActivityManager(),
            TelephonyService => new Android.Telephony.TelephonyManager(),
            LayoutInflaterService => Android.Views.LayoutInflater.From(this),
            _ => null
        };
        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;
        public virtual Context BaseContext => this;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
        public virtual Android.Content.PM.ApplicationInfo ApplicationInfo => new Android.Content.PM.ApplicationInfo { PackageName = PackageName };
        /// <summary>
        /// This is a fixed name unless it is set, whereas on Android it comes from the app's
        /// manifest.
        /// </summary>
        public virtual string PackageName { get; set; } = "app.package";
        public virtual Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();
        /// <summary>The app's data folder on the device, given by the host: shared preferences live in
        /// shared_prefs/&lt;name&gt;.json under it. Null keeps them in memory only.</summary>
        public static string DataDir { get; set; }
        static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            var file = DataDir == null ? null : Path.Combine(DataDir, "shared_prefs", (name ?? "") + ".json");
            // The mode argument is ignored. One instance is shared per file path, or per name when
            // DataDir is null, so repeated calls with the same name see the same values, as on
            // Android.
            lock (preferences) { if (!preferences.TryGetValue(file ?? name ?? "", out var p)) preferences[file ?? name ?? ""] = p = new SharedPreferences(file); return p; }
        }
        public static Func<Context, Intent, bool> ActivityStarter { get; set; }
        public static List<Intent> StartedIntents { get; } = new List<Intent>();
        /// <summary>
        /// No activity is resolved here: the intent is recorded in the static list and passed to
        /// the starter. This never throws ActivityNotFoundException, unlike Android when nothing
        /// matches the intent.
        /// </summary>
        public virtual void StartActivity(Intent intent) { StartedIntents.Add(intent); ActivityStarter?.Invoke(this, intent); }
        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
        /// <summary>
        /// Every permission reports Granted, unlike Android, which returns Denied for permissions
        /// the user has not granted.
        /// </summary>
        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => Android.Content.PM.Permission.Granted;
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Android.Content.Res.TypedArray(set);
    }
    public class ContextWrapper : Context { }
    public class ComponentName : Java.Lang.Object { public ComponentName(Context context, Type type) { ClassName = type.FullName; PackageName = context?.PackageName; } public string ClassName { get; } public string PackageName { get; } }
    public interface IDialogInterface : Android.Runtime.IJavaObject { }
    public class DialogClickEventArgs : EventArgs { public DialogClickEventArgs(int which) { Which = which; } public int Which { get; } }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }
    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
    }
    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly string file;
        /// <summary>Loads the file when there is one (strings are the only values the app puts).</summary>
        public SharedPreferences(string file)
        {
            this.file = file;
            if (file != null && File.Exists(file))
                foreach (var kv in System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))) values[kv.Key] = kv.Value;
        }
        /// <summary>Writes all values to the file (a new file moved over the old one), under the lock.</summary>
        internal void Write()
        {
            if (file == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file + ".new", System.Text.Json.JsonSerializer.Serialize(values));
            File.Move(file + ".new", file, true);
        }
        public ISharedPreferencesEditor Edit() => new Editor(this);
        /// <summary>
        /// A value that is stored under the key with a different type yields the default here.
        /// Android's GetString throws ClassCastException in that case.
        /// </summary>
        T Get<T>(string key, T def) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : def; }
        public string GetString(string key, string defValue) => Get(key, defValue);
        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences owner; readonly Dictionary<string, object> pending = new Dictionary<string, object>(); readonly List<string> removed = new List<string>(); bool clear;
            public Editor(SharedPreferences owner) { this.owner = owner; }
            ISharedPreferencesEditor Put(string key, object value) { pending[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) { removed.Add(key); return this; }
            public ISharedPreferencesEditor Clear() { clear = true; return this; }
            public bool Commit()
            {
                lock (owner.values)
                {
                    if (clear) owner.values.Clear();
                    foreach (var k in removed) owner.values.Remove(k);
                    foreach (var kv in pending) { if (kv.Value == null) owner.values.Remove(kv.Key); else owner.values[kv.Key] = kv.Value; }
                    owner.Write();
                }
                // Commit always returns true in this stub. The file is written synchronously
                // inside the lock, and a failed write surfaces as a .NET exception rather than as
                // a false result.
                pending.Clear(); removed.Clear(); clear = false; return true;
            }
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND", ActionChooser = "android.intent.action.CHOOSER", ActionMain = "android.intent.action.MAIN",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT", ExtraEmail = "android.intent.extra.EMAIL",
            ExtraStream = "android.intent.extra.STREAM", ExtraTitle = "android.intent.extra.TITLE", ExtraIntent = "android.intent.extra.INTENT",
            CategoryDefault = "android.intent.category.DEFAULT", CategoryLauncher = "android.intent.category.LAUNCHER";
        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); ComponentType = type; }
        Bundle extras;
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; set; }
        public Type ComponentType { get; set; }
        public List<string> Categories { get; } = new List<string>();
        public Bundle Extras => extras == null ? null : new Bundle(extras);
        Bundle E => extras ??= new Bundle();
        public static Intent CreateChooser(Intent target, string title) { var i = new Intent(ActionChooser); i.E.Put(ExtraIntent, target); i.PutExtra(ExtraTitle, title); return i; }
        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public string Package { get; set; }
        public Intent SetPackage(string package) { Package = package; return this; }
        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.Put(name, value); return this; }
        public Intent PutExtra(string name, Android.OS.IParcelable value) { E.Put(name, value); return this; }
        public Intent PutExtras(Bundle extras) { E.PutAll(extras); return this; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
        public virtual IBinder PeekService(Context myContext, Intent service) => null;
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class BroadcastReceiverAttribute : Attribute { public string Permission { get; set; } }
    public class ActivityNotFoundException : Java.Lang.RuntimeException { }

    public class ClipData : Java.Lang.Object
    {
        public string Label { get; private set; } public string Text { get; private set; }
        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }
    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0 }
    [Flags] public enum ConfigChanges { Keyboard = 16, Orientation = 128, ScreenSize = 1024}
    public enum ScreenOrientation { Portrait = 1, Sensor = 4}
    [Flags] public enum PackageInfoFlags { }
    public class ApplicationInfo : Java.Lang.Object { public int Uid { get; set; } = 10000; public string PackageName { get; set; } }
    public class PackageManager : Java.Lang.Object
    {
        public static HashSet<string> InstalledPackages { get; } = new HashSet<string>();
        /// <summary>
        /// Only names the host has added to InstalledPackages are found. Any other name throws
        /// NameNotFoundException, including the app's own package, which Android would find.
        /// </summary>
        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) => InstalledPackages.Contains(packageName) ? new ApplicationInfo { PackageName = packageName } : throw new NameNotFoundException(packageName);
        public virtual ApplicationInfo GetApplicationInfo(string packageName, int flags) => GetApplicationInfo(packageName, (PackageInfoFlags)flags);
        public class NameNotFoundException : Java.Lang.Exception { public NameNotFoundException(string name) : base(name) { } }
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Portrait = 1, Landscape = 2}
    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>The folder the app's assets are read from; the host sets it.</summary>
        public static string Root { get; set; }
        /// <summary>
        /// Assets are read from a disk folder, Root or else "Assets" relative to the working
        /// directory. A missing asset raises .NET's FileNotFoundException rather than Java's
        /// IOException.
        /// </summary>
        public System.IO.Stream Open(string fileName) => System.IO.File.OpenRead(System.IO.Path.Combine(Root ?? "Assets", fileName));
    }
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        /// <summary>Values the host may set for resource ids (dimensions in pixels, colors as ARGB ints, integers, identifiers by "type/name").</summary>
        public static Dictionary<int, float> Dimensions { get; } = new Dictionary<int, float>();
        public static Dictionary<int, int> Colors { get; } = new Dictionary<int, int>();
        public static Dictionary<int, int> Integers { get; } = new Dictionary<int, int>();
        public static Dictionary<string, int> Identifiers { get; } = new Dictionary<string, int>();
        public static Func<int, Android.Graphics.Drawables.Drawable> DrawableFactory { get; set; }
        /// <summary>
        /// An id the host has not set gives 0 here, GetColor gives opaque black and GetInteger
        /// gives 0. Android throws Resources.NotFoundException for unknown ids.
        /// </summary>
        public virtual float GetDimension(int id) => Dimensions.TryGetValue(id, out var v) ? v : 0f;
        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 gives 2 where Android gives 3. A size of 0.3
        /// gives 0 here, where Android returns at least 1 for any nonzero size.
        /// </summary>
        public virtual int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
        public virtual Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Colors.TryGetValue(id, out var c) ? c : unchecked((int)0xFF000000));
        public virtual int GetInteger(int id) => Integers.TryGetValue(id, out var v) ? v : 0;
        /// <summary>
        /// An unknown id yields a ResourceDrawable placeholder rather than Android's
        /// NotFoundException.
        /// </summary>
        public virtual Android.Graphics.Drawables.Drawable GetDrawable(int id) => DrawableFactory?.Invoke(id) ?? new Android.Graphics.Drawables.ResourceDrawable(id);
        public virtual int GetIdentifier(string name, string defType, string defPackage) => Identifiers.TryGetValue(defType + "/" + name, out var v) ? v : 0;
    }
    public class TypedArray : Java.Lang.Object
    {
        public TypedArray(Android.Util.IAttributeSet set) { }
        public Android.Graphics.Drawables.Drawable GetDrawable(int index) => null;
        public void Recycle() { }
    }
}
