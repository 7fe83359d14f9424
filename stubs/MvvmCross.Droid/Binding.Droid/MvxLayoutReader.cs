// Stands in for MvvmCross 3 for Android (Cirrious.MvvmCross.Binding.Droid.Binders: the binding layout
// inflater and view factory): reads the app's layout file for a Resource.Layout id, creates its views, sets
// their id, text and visibility and binds each MvxBind attribute to the binding context's data context.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Binders;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Binders
{
    public static class MvxLayoutReader
    {
        /// <summary>Environment variable naming the folder of the layout files (used when LayoutFolder is not set).</summary>
        public const string LayoutFolderVariable = "IXNELIO_LAYOUT_DIR";

        private static readonly string[] SimpleNameNamespaces =
        {
            "Android.Widget", "Android.Views", "Android.Webkit", "Android.Support.V4.View", "Android.Support.V4.Widget",
            "Cirrious.MvvmCross.Binding.Droid.Views"
        };

        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();
        private static List<Type> _resourceClasses;
        private static readonly Dictionary<string, XElement> Documents = new Dictionary<string, XElement>();

        /// <summary>The folder of the *.axml files; by default the environment variable, else the first
        /// "Resources/layout" found beside the app's base directory or in an "001_*" folder above it.</summary>
        public static string LayoutFolder { get; set; }

        /// <summary>Short prefixes for view namespaces, e.g. "PM" for the app's controls (filled by setup).</summary>
        public static IDictionary<string, string> ViewNamespaceAbbreviations { get; } = new Dictionary<string, string>
        {
            ["Mvx"] = "Cirrious.MvvmCross.Binding.Droid.Views"
        };

        /// <summary>Inflates the layout; without a binding context the MvxBind attributes are ignored.</summary>
        public static View Inflate(Context context, int layoutId, ViewGroup parent, bool attachToRoot,
            IMvxBindingContext bindingContext)
        {
            var root = Load(layoutId);
            if (root == null)
                return null;
            // A merge root is added to parent even when attachToRoot is false, where Android's
            // inflater throws unless a parent is given and attachToRoot is true.
            if (root.Name.LocalName == "merge")
            {
                if (parent == null)
                    throw new InvalidOperationException("A <merge> layout needs a parent");
                foreach (var child in root.Elements())
                    AddChild(parent, CreateTree(context, child, parent, bindingContext), child, context);
                return parent;
            }

            var view = CreateTree(context, root, parent, bindingContext);
            if (view == null)
                return null;
            if (parent != null && attachToRoot)
            {
                AddChild(parent, view, root, context);
                return parent;
            }
            // Layout params are set here even with no parent; Android's inflater gives a detached
            // root params only when a parent is passed.
            if (view.LayoutParameters == null)
                view.LayoutParameters = ReadLayoutParams(root, context);
            return view;
        }

        /// <summary>The root element of the layout file, or null (reported) when there is none.</summary>
        public static XElement Load(int layoutId)
        {
            // The file is found by the name of the Resource.Layout constant with that value: a
            // constant named main gives main.axml, else main.xml, in the layout folder; neither
            // gives an error log and null, where Android throws Resources.NotFoundException.
            var name = ResourceName("Layout", layoutId);
            if (name == null)
            {
                MvxTrace.Error("No Resource.Layout constant has the value {0}", layoutId);
                return null;
            }
            var folder = FindLayoutFolder();
            var path = folder == null ? null : Path.Combine(folder, name + ".axml");
            if (path == null || !File.Exists(path))
            {
                if (path != null && File.Exists(Path.Combine(folder, name + ".xml")))
                    path = Path.Combine(folder, name + ".xml");
                else
                {
                    MvxTrace.Error("Layout file {0}.axml not found (folder: {1})", name, folder ?? "none");
                    return null;
                }
            }
            lock (Documents)
            {
                if (!Documents.TryGetValue(path, out var root))
                    Documents[path] = root = XDocument.Load(path).Root;
                return root;
            }
        }

        private static string FindLayoutFolder()
        {
            if (!string.IsNullOrEmpty(LayoutFolder))
                return LayoutFolder;
            var fromEnvironment = Environment.GetEnvironmentVariable(LayoutFolderVariable);
            if (!string.IsNullOrEmpty(fromEnvironment))
                return LayoutFolder = fromEnvironment;
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var here = Path.Combine(dir.FullName, "Resources", "layout");
                if (Directory.Exists(here))
                    return LayoutFolder = here;
                foreach (var app in SafeDirectories(dir, "001_*"))
                {
                    var candidate = Path.Combine(app.FullName, "Resources", "layout");
                    if (Directory.Exists(candidate))
                        return LayoutFolder = candidate;
                }
            }
            return null;
        }

        private static IEnumerable<DirectoryInfo> SafeDirectories(DirectoryInfo dir, string pattern)
        {
            try
            {
                return dir.GetDirectories(pattern);
            }
            catch (Exception)
            {
                return Enumerable.Empty<DirectoryInfo>();
            }
        }

        // ---- resources ----

        /// <summary>The app's Resource classes (types named Resource with nested constant classes).</summary>
        private static IEnumerable<Type> ResourceClasses()
        {
            if (_resourceClasses != null)
                return _resourceClasses;
            var found = new List<Type>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly.GetName().Name == "Mono.Android")
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                found.AddRange(types.Where(t => t.Name == "Resource" && t.GetNestedType("Layout") != null));
            }
            if (found.Count > 0)
                _resourceClasses = found;
            return found;
        }

        private static readonly Dictionary<string, Dictionary<string, int>> Constants = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>The int constants of the nested class of that kind ("Layout", "Id", ...), by name.</summary>
        private static Dictionary<string, int> ConstantsOf(string kind)
        {
            lock (Constants)
            {
                if (Constants.TryGetValue(kind, out var known))
                    return known;
                var found = new Dictionary<string, int>();
                foreach (var resource in ResourceClasses())
                    foreach (var field in resource.GetNestedType(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
                        if (field.FieldType == typeof(int) && !found.ContainsKey(field.Name))
                            found[field.Name] = (int)field.GetValue(null);
                if (_resourceClasses != null)
                    Constants[kind] = found;
                return found;
            }
        }

        /// <summary>The name of the constant of that kind ("Layout", "Id", "Drawable") with that value, or null.</summary>
        public static string ResourceName(string kind, int value)
            => ConstantsOf(kind).Where(p => p.Value == value).Select(p => p.Key).FirstOrDefault();

        /// <summary>The value of the constant of that kind and name, or null.</summary>
        public static int? ResourceValue(string kind, string name)
            => ConstantsOf(kind).TryGetValue(name, out var value) ? value : (int?)null;

        /// <summary>"@layout/x", "@+id/x", "@id/x", "@string/x" ... as the Resource constant, or null.</summary>
        public static int? ResolveReference(string value)
        {
            if (string.IsNullOrEmpty(value) || value[0] != '@')
                return null;
            var slash = value.IndexOf('/');
            if (slash < 0)
                return null;
            var kind = value.Substring(1, slash - 1).TrimStart('+');
            // Platform references such as @android:id/x give null here, unlike Android; @+id/title
            // gives kind Id and the value of Resource.Id.title.
            if (kind.Contains(":"))
                return null;
            var name = value.Substring(slash + 1);
            return ResourceValue(char.ToUpperInvariant(kind[0]) + kind.Substring(1), name);
        }

        // ---- views ----

        private static View CreateTree(Context context, XElement element, ViewGroup parent, IMvxBindingContext bindingContext)
        {
            var tag = element.Name.LocalName;
            if (tag == "include")
            {
                var included = ResolveReference(Attribute(element, "layout"));
                if (included == null)
                    return null;
                var includedView = Inflate(context, included.Value, parent, false, bindingContext);
                var includeId = ResolveReference(Attribute(element, "id"));
                if (includedView != null && includeId != null)
                    includedView.Id = includeId.Value;
                return includedView;
            }
            // These tags are skipped here; Android's inflater requests focus for requestFocus and
            // creates the fragment for fragment.
            if (tag == "requestFocus" || tag == "fragment")
                return null;

            var view = CreateView(context, tag, ReadAttributes(element));
            if (view == null)
                return null;
            ApplyAttributes(view, element, context);
            // Children of an AdapterView are left out here, where Android throws because an
            // AdapterView takes no child views.
            if (view is ViewGroup group && !(view is AdapterView))
                foreach (var childElement in element.Elements())
                    AddChild(group, CreateTree(context, childElement, group, bindingContext), childElement, context);

            view.FinishInflate();
            Bind(view, element, bindingContext);
            return view;
        }

        private static void AddChild(ViewGroup parent, View child, XElement element, Context context)
        {
            if (child == null)
                return;
            if (child.Parent is ViewGroup oldParent)
                oldParent.RemoveView(child);
            parent.AddView(child, child.LayoutParameters ?? ReadLayoutParams(element, context));
        }

        private static AttributeSet ReadAttributes(XElement element)
        {
            var attributes = new AttributeSet();
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                var prefix = element.GetPrefixOfNamespace(attribute.Name.Namespace);
                var name = string.IsNullOrEmpty(prefix) ? attribute.Name.LocalName : prefix + ":" + attribute.Name.LocalName;
                var value = attribute.Value;
                // Layout and id references become their Resource constants, as the attribute reading expects.
                if (value.StartsWith("@layout/", StringComparison.Ordinal) || value.StartsWith("@id/", StringComparison.Ordinal)
                    || value.StartsWith("@+id/", StringComparison.Ordinal))
                {
                    var id = ResolveReference(value);
                    if (id != null)
                        value = id.Value.ToString();
                }
                attributes.Add(name, value);
                if (attribute.Name.LocalName == "id" && int.TryParse(value, out var idValue))
                    attributes.Id = idValue;
            }
            return attributes;
        }

        /// <summary>Creates the view for a tag: a simple Android widget name, a full type name, or one with a
        /// namespace abbreviation ("PM.Foo"). The (Context, IAttributeSet) constructor is preferred.</summary>
        public static View CreateView(Context context, string tag, IAttributeSet attributes)
        {
            var type = FindViewType(tag);
            // An unknown tag is logged and its view left out, where Android's inflater throws
            // InflateException.
            if (type == null)
            {
                MvxTrace.Error("Unknown view type {0} in layout", tag);
                return null;
            }
            try
            {
                var withAttributes = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                if (withAttributes != null)
                    return (View)withAttributes.Invoke(new object[] { context, attributes });
                // Falling back to a (Context) constructor goes beyond Android, whose inflater
                // needs the (Context, AttributeSet) one.
                var plain = type.GetConstructor(new[] { typeof(Context) });
                if (plain != null)
                    return (View)plain.Invoke(new object[] { context });
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                MvxTrace.Error("Creating {0} failed: {1}", tag, e.InnerException);
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            MvxTrace.Error("View type {0} has no (Context, IAttributeSet) or (Context) constructor", type.FullName);
            return null;
        }

        public static Type FindViewType(string tag)
        {
            lock (TypeCache)
            {
                if (TypeCache.TryGetValue(tag, out var cached))
                    return cached;
                var candidates = new List<string>();
                var dot = tag.LastIndexOf('.');
                // A simple name such as Button is tried in each of SimpleNameNamespaces in order;
                // with PM mapped to namespace N, PM.Foo tries N.Foo before PM.Foo itself.
                if (dot < 0)
                    candidates.AddRange(SimpleNameNamespaces.Select(ns => ns + "." + tag));
                else
                {
                    var prefix = tag.Substring(0, dot);
                    if (ViewNamespaceAbbreviations.TryGetValue(prefix, out var expanded))
                        candidates.Add(expanded + tag.Substring(dot));
                    candidates.Add(tag);
                }
                var type = candidates.Select(FindType).FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t));
                if (type != null)
                    TypeCache[tag] = type;
                return type;
            }
        }

        private static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.IsDynamic ? null : assembly.GetType(fullName, false);
                if (type != null)
                    return type;
            }
            return null;
        }

        private static string Attribute(XElement element, string localName)
            => element.Attributes().FirstOrDefault(a => a.Name.LocalName == localName)?.Value;

        private static void ApplyAttributes(View view, XElement element, Context context)
        {
            // Only the attributes below are set by the reader itself; on Android each view reads
            // all its attributes from the set in its constructor.
            var id = ResolveReference(Attribute(element, "id"));
            if (id != null)
                view.Id = id.Value;

            switch (Attribute(element, "visibility"))
            {
                case "gone":
                    view.Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    view.Visibility = ViewStates.Invisible;
                    break;
            }

            if (Attribute(element, "enabled") == "false")
                view.Enabled = false;

            if (view is LinearLayout linear && Attribute(element, "orientation") == "vertical")
                linear.Orientation = Orientation.Vertical;

            if (view is ImageView imageView && ResolveReference(Attribute(element, "src")) is int source)
                imageView.SetImageResource(source);

            var background = Attribute(element, "background");
            if (background != null && background.StartsWith("@drawable/", StringComparison.Ordinal))
                view.Background = Drawable(background.Substring("@drawable/".Length), context);

            if (view is CompoundButton compound && Attribute(element, "checked") == "true")
                compound.Checked = true;

            if (view is TextView textView)
            {
                var text = Text(Attribute(element, "text"), context);
                if (text != null)
                    textView.Text = text;
            }
        }

        /// <summary>An app drawable: an animation-list file of that name in the drawable folder beside the layouts gives
        /// an AnimationDrawable (its frames are not loaded), any other the resource's drawable; null when there is none.</summary>
        private static Android.Graphics.Drawables.Drawable Drawable(string name, Context context)
        {
            var folder = FindLayoutFolder();
            var file = folder == null ? null : Path.Combine(folder, "..", "drawable", name + ".xml");
            if (file != null && File.Exists(file) && XDocument.Load(file).Root?.Name.LocalName == "animation-list")
                return new Android.Graphics.Drawables.AnimationDrawable();
            var id = ResourceValue("Drawable", name);
            return id == null || context == null ? null : context.Resources.GetDrawable(id.Value);
        }

        /// <summary>Literal text; a "@string/name" reference shows its name (the stand-in has no string table).</summary>
        private static string Text(string value, Context context)
        {
            if (value == null || !value.StartsWith("@string/", StringComparison.Ordinal))
                return value;
            return value.Substring("@string/".Length);
        }

        private static ViewGroup.LayoutParams ReadLayoutParams(XElement element, Context context)
        {
            var width = Dimension(Attribute(element, "layout_width"), context);
            var height = Dimension(Attribute(element, "layout_height"), context);
            // Always MarginLayoutParams with width and height only; Android asks the parent for
            // its own params type, so weight, gravity and margins are read there.
            return new ViewGroup.MarginLayoutParams(width, height);
        }

        private static int Dimension(string value, Context context)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
            }
            // Any unit but px is scaled by density as dp: at density 2, 24sp and 24dp both give
            // (int)(48 + 0.5) = 48, where Android scales sp by the font scale; @dimen/x has no
            // leading digits and gives WrapContent.
            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
            if (!float.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var amount))
                return ViewGroup.LayoutParams.WrapContent;
            var density = context?.Resources?.DisplayMetrics?.Density ?? 1f;
            return value.EndsWith("px", StringComparison.Ordinal) ? (int)amount : (int)(amount * density + 0.5f);
        }

        /// <summary>Applies the element's MvxBind through the core binder and registers the bindings with the context.</summary>
        private static void Bind(View view, XElement element, IMvxBindingContext bindingContext)
        {
            var text = Attribute(element, "MvxBind");
            if (string.IsNullOrWhiteSpace(text) || bindingContext == null)
                return;
            if (!Mvx.TryResolve<IMvxBinder>(out var binder))
            {
                MvxTrace.Warning("No binder registered: MvxBind '{0}' ignored", text);
                return;
            }
            foreach (var binding in binder.Bind(bindingContext.DataContext, view, text))
                bindingContext.RegisterBinding(view, binding);
        }
    }
}
