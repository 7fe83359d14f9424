// Stands in for the Android device/OS host: the screen as text. One line per view: its id name (looked up in the
// app's Resource.Id constants), type, text and state; list items are the list's child views, numbered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public sealed class ScreenText
    {
        readonly Dictionary<int, string> idNames, drawableNames;
        readonly Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.Ordinal);
        int toastsSeen;

        public ScreenText(Assembly app)
        {
            idNames = Names(app, "Id");
            drawableNames = Names(app, "Drawable");
            foreach (var kv in idNames) ids.TryAdd(kv.Value, kv.Key);
        }

        public static IEnumerable<Type> Types(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        /// <summary>Value to name for the constants of the app's Resource.{kind} classes.</summary>
        static Dictionary<int, string> Names(Assembly app, string kind)
        {
            var names = new Dictionary<int, string>();
            foreach (var t in Types(app).Where(t => t.Name == kind && t.DeclaringType?.Name == "Resource"))
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    names.TryAdd(f.IsLiteral ? (int)f.GetRawConstantValue() : (int)f.GetValue(null), f.Name);
            return names;
        }

        public int IdOf(string name) =>
            ids.TryGetValue(name, out var id) ? id : int.TryParse(name, out id) ? id : throw new InputException("no Resource.Id named " + name);

        /// <summary>The views under root (root included) with the given id, depth first.</summary>
        public static IEnumerable<View> Matches(View root, int id)
        {
            if (root.Id == id) yield return root;
            if (root is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (var v in Matches(g.GetChildAt(i), id)) yield return v;
        }

        public string Render(Activity top, IList<Dialog> dialogs, bool all)
        {
            var sb = new StringBuilder();
            if (top == null) sb.AppendLine("== no activity ==");
            else
            {
                sb.Append("== ").Append(top.GetType().Name);
                if (top is Android.Support.V4.App.FragmentActivity fa && fa.SupportFragmentManager.Fragments is { } fs)
                    sb.Append("  fragments: ").Append(string.Join(", ", fs.Select(f => f.GetType().Name + (f.IsHidden ? " (hidden)" : ""))));
                sb.AppendLine(" ==");
                Children(sb, (ViewGroup)top.Window.DecorView, 0, all);
            }
            foreach (var d in dialogs)
            {
                sb.Append("== dialog ").Append(d.GetType().Name);
                if (!string.IsNullOrEmpty(d.Title)) sb.Append(' ').Append(Quote(d.Title));
                sb.AppendLine(" ==");
                if (d is AlertDialog a)
                {
                    if (!string.IsNullOrEmpty(a.Message)) sb.Append("  ").AppendLine(Quote(a.Message));
                    if (a.Items != null) for (int i = 0; i < a.Items.Length; i++) sb.Append("  item ").Append(i).Append(": ").AppendLine(Quote(a.Items[i]));
                    foreach (var b in a.Buttons) sb.Append("  button ").Append(b.Key).Append(": ").AppendLine(Quote(b.Value.text));
                }
                if (d.ContentView != null) Line(sb, d.ContentView, 1, all);
            }
            lock (Toast.Shown) for (; toastsSeen < Toast.Shown.Count; toastsSeen++) sb.Append("toast: ").AppendLine(Quote(Toast.Shown[toastsSeen]));
            return sb.ToString();
        }

        void Children(StringBuilder sb, ViewGroup g, int depth, bool all)
        {
            bool list = g is AdapterView;
            for (int i = 0; i < g.ChildCount; i++) Line(sb, g.GetChildAt(i), depth, all, list ? "[" + i + "] " : "");
        }

        /// <summary>Layouts with neither id nor state are left out unless all (their children are printed).</summary>
        void Line(StringBuilder sb, View v, int depth, bool all, string item = "")
        {
            var line = item + Describe(v);
            bool hidden = v.Visibility != ViewStates.Visible;
            bool print = all || item.Length > 0 || hidden || v.Id != Android.Views.View.NoId || !(v is ViewGroup) || v is AdapterView || v.GetType().Assembly != typeof(View).Assembly;
            if (print) sb.Append(' ', depth * 2).AppendLine(line);
            if (!hidden && v is ViewGroup g) Children(sb, g, print ? depth + 1 : depth, all);
        }

        /// <summary>One view: "#id Type "text" [state]".</summary>
        public string Describe(View v)
        {
            var parts = new List<string>();
            if (v.Id != Android.Views.View.NoId) parts.Add("#" + (idNames.TryGetValue(v.Id, out var n) ? n : v.Id.ToString()));
            parts.Add(v.GetType().Name);
            switch (v)
            {
                case SearchView s: parts.Add(Quote(s.Query)); break;
                case TextView t:
                    parts.Add(Quote(t.Text));
                    if (t is EditText && string.IsNullOrEmpty(t.Text) && !string.IsNullOrEmpty(t.Hint)) parts.Add("hint " + Quote(t.Hint));
                    if (t is CompoundButton c) parts.Add(c.Checked ? "[checked]" : "[unchecked]");
                    break;
                case ImageView i when i.ImageResource != 0: parts.Add("image " + (drawableNames.TryGetValue(i.ImageResource, out var d) ? d : i.ImageResource.ToString())); break;
                case ProgressBar p: parts.Add(p.Indeterminate ? "busy" : "progress " + p.Progress + "/" + p.Max); break;
                case Spinner s: parts.Add("selected " + s.SelectedItemPosition + " of " + s.Count + ": " + string.Join(" | ", Enumerable.Range(0, s.Count).Select(i => Quote(Texts(s.Adapter.GetView(i, null, s)))))); break;
                case AbsListView l: parts.Add(l.ChildCount + " items"); break;
                case Android.Support.V4.View.ViewPager p: parts.Add("page " + p.CurrentItem + " of " + (p.Adapter?.Count ?? 0)); break;
                case Android.Webkit.WebView w: parts.Add("url " + Quote(w.Url) + (w.Data != null ? " (" + w.Data.Length + " chars of html)" : "")); break;
                case VideoView vv: parts.Add("video " + Quote(vv.VideoUri?.ToString()) + (vv.IsPlaying ? " playing" : "")); break;
            }
            if (v.GetType().Assembly != typeof(View).Assembly && !(v is TextView) && !(v is ImageView)) parts.Add(v.Width + "x" + v.Height); // the app's own views: where to touch
            if (v.Visibility == ViewStates.Gone) parts.Add("[gone]");
            else if (v.Visibility == ViewStates.Invisible) parts.Add("[invisible]");
            if (!v.Enabled) parts.Add("[disabled]");
            if (v.Selected) parts.Add("[selected]");
            return string.Join(" ", parts);
        }

        /// <summary>The texts of a view and its shown children, joined.</summary>
        static string Texts(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return "";
            if (v is TextView t) return t.Text;
            if (v is ViewGroup g) return string.Join(" ", Enumerable.Range(0, g.ChildCount).Select(i => Texts(g.GetChildAt(i))).Where(s => s.Length > 0));
            return "";
        }

        static string Quote(string s) => "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";

        public static string Describe(Intent intent)
        {
            var sb = new StringBuilder(intent.Action ?? "(no action)");
            if (intent.Data != null) sb.Append(" data ").Append(intent.Data);
            if (intent.Type != null) sb.Append(" type ").Append(intent.Type);
            var extras = intent.Extras;
            if (extras != null)
                foreach (var key in extras.KeySet().ToList())
                    sb.Append(' ').Append(key).Append('=').Append(extras.Get(key) is Intent inner ? "[" + Describe(inner) + "]" : Quote(extras.Get(key)?.ToString()));
            return sb.ToString();
        }
    }
}
