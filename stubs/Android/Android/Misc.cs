// Stand-in for Android.Util (attribute sets, display metrics, log), Android.Text (+ Style, Method: spans and link touches),
// Android.Net (Uri, MailTo, connectivity), Android.Webkit (WebView keeps the page it was given), Android.Media (sound pool
// records what it plays), Android.Manifest, and the namespaces Telephony, Locations, Provider, Media.TV the app imports.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetIdAttributeResourceValue(int defaultValue);
        string IdAttribute { get; }
    }
    /// <summary>An attribute set built from name/value pairs (what a layout file gives a view).</summary>
    public class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        public AttributeSet() { }
        public AttributeSet(IEnumerable<KeyValuePair<string, string>> attributes) { items.AddRange(attributes); }
        public int Id { get; set; } = -1;
        public void Add(string name, string value) => items.Add(new KeyValuePair<string, string>(name, value));
        public int AttributeCount => items.Count;
        public string GetAttributeName(int index) => items[index].Key;
        public string GetAttributeValue(int index) => items[index].Value;
        /// <summary>
        /// namespaceUri is ignored here, and a name also matches any key ending in ':' plus that
        /// name, with the first match winning; Android matches the namespace and the name exactly.
        /// </summary>
        public string GetAttributeValue(string namespaceUri, string name) { foreach (var kv in items) if (kv.Key == name || kv.Key.EndsWith(":" + name)) return kv.Value; return null; }
        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue) => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var v) ? v : defaultValue;
        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue) => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var v) ? v : defaultValue;
        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) => bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var v) ? v : defaultValue;
        public int GetIdAttributeResourceValue(int defaultValue) => Id != -1 ? Id : defaultValue;
        public string IdAttribute => GetAttributeValue(null, "id");
    }
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These are fixed defaults here (density 2, 720 by 1280 pixels) unless the host sets them,
        /// unlike Android, where they describe the actual display.
        /// </summary>
        public float Density { get; set; } = 2f;
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
    }
    public static class Log
    {
        public static Action<string, string, string> Writer { get; set; } = (level, tag, msg) => Console.Error.WriteLine($"{level}/{tag}: {msg}");
        static int W(string level, string tag, string msg) { Writer?.Invoke(level, tag, msg); return 0; }
        public static int Debug(string tag, string msg) => W("D", tag, msg);
    }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { ClassText = 1, TextVariationPassword = 128, TextVariationVisiblePassword = 144}
    [Flags] public enum SpanTypes { ExclusiveExclusive = 33}
    public class TextChangedEventArgs : EventArgs { public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; } public IEnumerable<char> Text { get; } public int Start { get; } public int BeforeCount { get; } public int AfterCount { get; } }
    public class AfterTextChangedEventArgs : EventArgs { public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; } public IEditable Editable { get; } }
    public interface ISpanned : Java.Lang.ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
    }
    public interface ISpannable : ISpanned { }
    public interface IEditable : ISpannable { }
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
        readonly List<(Java.Lang.Object what, int start, int end, SpanTypes flags)> spans = new List<(Java.Lang.Object, int, int, SpanTypes)>();
        public SpannableStringBuilder() { }
        public SpannableStringBuilder Append(string value) { text.Append(value); return this; }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { RemoveSpan(what); spans.Add((what, start, end, flags)); }
        public void RemoveSpan(Java.Lang.Object what) => spans.RemoveAll(s => ReferenceEquals(s.what, what));
        public Java.Lang.Object[] GetSpans(int start, int end, Java.Lang.Class type)
        {
            var r = new List<Java.Lang.Object>();
            foreach (var s in spans) if (s.start <= end && s.end >= start && (type?.Type == null || type.Type.IsInstanceOfType(s.what))) r.Add(s.what);
            return r.ToArray();
        }
        public int GetSpanStart(Java.Lang.Object tag) { foreach (var s in spans) if (ReferenceEquals(s.what, tag)) return s.start; return -1; }
        public int GetSpanEnd(Java.Lang.Object tag) { foreach (var s in spans) if (ReferenceEquals(s.what, tag)) return s.end; return -1; }
        public int Length() => text.Length;
        public override string ToString() => text.ToString();
        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public static class Selection
    {
        /// <summary>
        /// Both methods do nothing here, unlike Android, which stores the selection start and end
        /// as spans on the text.
        /// </summary>
        public static void SetSelection(ISpannable text, int start, int stop) { }
        public static void RemoveSelection(ISpannable text) { }
    }
    public static class TextUtils
    {
        public enum TruncateAt { End = 2}
    }
    /// <summary>The layout of a TextView's text: one line per newline, characters of equal width.</summary>
    public class Layout : Java.Lang.Object
    {
        readonly TextView view; internal Layout(TextView view) { this.view = view; }
        string[] Lines => (view.Text ?? "").Split('\n');
        float CharWidth => view.TextSize * 0.5f;
        public int LineCount => Lines.Length;
        public int GetLineForVertical(int vertical) => Math.Max(0, Math.Min(LineCount - 1, vertical / Math.Max(1, view.LineHeight)));
        public int GetLineStart(int line) { int s = 0; var l = Lines; for (int i = 0; i < line && i < l.Length; i++) s += l[i].Length + 1; return s; }
        public int GetOffsetForHorizontal(int line, float horiz) => GetLineStart(line) + Math.Max(0, Math.Min(line < Lines.Length ? Lines[line].Length : 0, (int)(horiz / Math.Max(0.01f, CharWidth))));
    }
    public class TextPaint : Paint { public Color LinkColor { get; set; } }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { public virtual void UpdateDrawState(Android.Text.TextPaint tp) { } }
    public class ForegroundColorSpan : CharacterStyle { public ForegroundColorSpan(Color color) { ForegroundColor = color; } public Color ForegroundColor { get; } public override void UpdateDrawState(Android.Text.TextPaint tp) => tp.Color = ForegroundColor; }
    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);
        public override void UpdateDrawState(Android.Text.TextPaint ds) { ds.Color = ds.LinkColor; ds.UnderlineText = true; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod { public virtual bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e) => false; }
    /// <summary>
    /// This class inherits the false result, so touches never scroll the text here, unlike Android,
    /// where this class scrolls on drags.
    /// </summary>
    public class ScrollingMovementMethod : BaseMovementMethod { }
    public class LinkMovementMethod : ScrollingMovementMethod
    {
        /// <summary>On the final touch (Up) over a ClickableSpan, runs its click.</summary>
        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            if (e.Action != MotionEventActions.Up && e.Action != MotionEventActions.Down) return false;
            var layout = widget.Layout; int line = layout.GetLineForVertical((int)e.GetY() - widget.TotalPaddingTop + widget.ScrollY);
            int off = layout.GetOffsetForHorizontal(line, e.GetX() - widget.TotalPaddingLeft + widget.ScrollX);
            var links = buffer.GetSpans(off, off, Java.Lang.Class.FromType(typeof(Android.Text.Style.ClickableSpan)));
            if (links.Length == 0) return false;
            // A Down over a link only returns true here, unlike Android, which also selects the
            // link's text on Down.
            if (e.Action == MotionEventActions.Up) ((Android.Text.Style.ClickableSpan)links[0]).OnClick(widget);
            return true;
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string value; Uri(string value) { this.value = value ?? ""; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public override string ToString() => value;
        public override bool Equals(object obj) => obj is Uri u && u.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }
    public class MailTo : Java.Lang.Object
    {
        public const string MailtoScheme = "mailto:";
        public static bool IsMailTo(string url) => url != null && url.StartsWith(MailtoScheme, StringComparison.OrdinalIgnoreCase);
        public static MailTo Parse(string url)
        {
            if (!IsMailTo(url)) throw new Java.Lang.RuntimeException("Not a mailto scheme");
            var rest = url.Substring(MailtoScheme.Length); var m = new MailTo(); int q = rest.IndexOf('?');
            m.To = System.Uri.UnescapeDataString(q >= 0 ? rest.Substring(0, q) : rest);
            if (q >= 0) foreach (var part in rest.Substring(q + 1).Split('&')) { var kv = part.Split(new[] { '=' }, 2); if (kv.Length < 2) continue; var v = System.Uri.UnescapeDataString(kv[1]); switch (kv[0].ToLowerInvariant()) { case "subject": m.Subject = v; break; case "body": m.Body = v; break; case "to": m.To = string.IsNullOrEmpty(m.To) ? v : m.To + ", " + v; break; } }
            return m;
        }
        public string To { get; private set; } public string Subject { get; private set; } public string Body { get; private set; }
    }
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; set; } = true;
    }
    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The current network; the host may set null for "offline".</summary>
        public static NetworkInfo CurrentNetwork { get; set; } = new NetworkInfo();
        public NetworkInfo ActiveNetworkInfo => CurrentNetwork;
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Widget.AbsoluteLayout
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, Android.Util.IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        protected WebView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Url { get; private set; }
        /// <summary>The last HTML given to LoadData/LoadDataWithBaseURL.</summary>
        public string Data { get; private set; }
        public string BaseUrl { get; private set; }
        public WebViewClient WebViewClient { get; private set; }
        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public virtual void LoadUrl(string url) { Url = url; Data = null; Loaded(url); }
        public virtual void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { BaseUrl = baseUrl; Data = data; Url = baseUrl; Loaded(historyUrl ?? baseUrl); }
        /// <summary>
        /// The page callbacks run synchronously inside the load call here, and no page is fetched,
        /// unlike Android, which calls them later as the page loads.
        /// </summary>
        void Loaded(string url) { WebViewClient?.OnPageStarted(this, url, null); WebViewClient?.OnPageFinished(this, url); }
        /// <summary>The host calls this when a link in the page is tapped: the client may take it, otherwise the page loads it.</summary>
        public void NavigateTo(string url) { if (WebViewClient == null || !WebViewClient.ShouldOverrideUrlLoading(this, url)) LoadUrl(url); }
    }
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }
    public class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        readonly Dictionary<string, string> cookies = new Dictionary<string, string>();
        public void RemoveAllCookie() => cookies.Clear();
    }
    public class CookieSyncManager : Java.Lang.Object
    {
        public static CookieSyncManager Instance { get; } = new CookieSyncManager();
        public static CookieSyncManager CreateInstance(Context context) => Instance;
    }
}

namespace Android.Media
{
    public enum Stream { Music = 3}
    public enum CamcorderQuality { Low = 0, High = 1, Q480p = 4, Q720p = 5, Q1080p = 6}
    public class AudioManager : Java.Lang.Object
    {
        public static int MaxVolume { get; set; } = 15;
        readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();
        /// <summary>
        /// No volume is ever stored, so every stream reports MaxVolume / 2 (7 at the default 15),
        /// unlike Android, which reads the device's current stream volume.
        /// </summary>
        public int GetStreamVolume(Stream stream) => volumes.TryGetValue(stream, out var v) ? v : MaxVolume / 2;
        public int GetStreamMaxVolume(Stream stream) => MaxVolume;
    }
    public class SoundPool : Java.Lang.Object
    {
        public SoundPool(int maxStreams, Stream streamType, int srcQuality) { }
        readonly Dictionary<int, int> loaded = new Dictionary<int, int>(); int next;
        /// <summary>Each play call, as (resource id, volume) pairs; no sound is made.</summary>
        public List<(int resourceId, float volume)> Played { get; } = new List<(int, float)>();
        /// <summary>
        /// LoadComplete fires synchronously, before Load returns the id, unlike Android, which
        /// reports it later; ids count up from 1 in each pool.
        /// </summary>
        public int Load(Context context, int resId, int priority) { loaded[++next] = resId; LoadComplete?.Invoke(this, new LoadCompleteEventArgs(next, 0)); return next; }
        /// <summary>
        /// The returned stream id is the count of recorded plays, so the first play gives 1; an
        /// unknown sound id gives 0, as a failed play does in Android.
        /// </summary>
        public int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate) { if (!loaded.TryGetValue(soundID, out var r)) return 0; Played.Add((r, Math.Max(leftVolume, rightVolume))); return Played.Count; }
        public bool Unload(int soundID) => loaded.Remove(soundID);
        public void Release() => loaded.Clear();
        public event EventHandler<LoadCompleteEventArgs> LoadComplete;
        public class LoadCompleteEventArgs : EventArgs { public LoadCompleteEventArgs(int sampleId, int status) { SampleId = sampleId; Status = status; } public int SampleId { get; } public int Status { get; } }
    }
    public class MediaPlayer : Java.Lang.Object
    {
        public class ErrorEventArgs : EventArgs { }
    }
    public class CamcorderProfile : Java.Lang.Object
    {
        /// <summary>The qualities this device has; the host may change them.</summary>
        public static HashSet<CamcorderQuality> Available { get; } = new HashSet<CamcorderQuality> { CamcorderQuality.Low, CamcorderQuality.High, CamcorderQuality.Q480p, CamcorderQuality.Q720p };
        public static bool HasProfile(CamcorderQuality quality) => Available.Contains(quality);
    }
}
namespace Android.Media.TV { public class TvContract : Java.Lang.Object { } } // kept so the namespace the app imports exists

// The app imports these namespaces without using their members; one type each keeps them present.
namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }
namespace Android.Locations { public class Location : Java.Lang.Object { } }
namespace Android.Provider { public static class Settings { } }
