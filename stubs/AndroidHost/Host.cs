// Stands in for the Android device/OS host: starts the app's launcher activity, keeps the activity stack and runs
// the lifecycles on the one UI thread, shows dialogs and toasts, and turns typed input into taps, text, list picks
// and the back key. No part of the app is rebuilt here; the screen is printed by ScreenText.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public sealed class Host : IDisposable
    {
        enum State { Created, Resumed, Paused, Stopped }
        // Intent flags the OS acts on (values as on a device).
        const ActivityFlags ClearTop = (ActivityFlags)0x4000000, ClearTask = (ActivityFlags)0x8000, SingleTop = (ActivityFlags)0x20000000;

        readonly UiThread ui = new UiThread();
        readonly List<Activity> stack = new List<Activity>();
        readonly Dictionary<Activity, State> states = new Dictionary<Activity, State>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        ScreenText text;

        /// <summary>Where the host's own notes go (intents nothing here handles, crashes).</summary>
        public TextWriter Out { get; set; } = Console.Out;
        /// <summary>Exceptions thrown by work posted to the UI thread (a device would close the app).</summary>
        public List<Exception> Errors { get; } = new List<Exception>();
        /// <summary>Intents for which the app holds no activity (browser, share, mail, store...).</summary>
        public List<Intent> OutsideIntents { get; } = new List<Intent>();
        /// <summary>How long the UI thread must be idle for Pump to return, and the longest Pump waits.</summary>
        public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(300);
        public TimeSpan MaxWait { get; set; } = TimeSpan.FromSeconds(15);
        public UiThread UiThread => ui;
        public Activity Top => ui.Invoke(() => stack.LastOrDefault());
        public IReadOnlyList<Activity> Activities => ui.Invoke(() => stack.ToArray());
        /// <summary>True once the last activity has finished.</summary>
        public bool Closed { get; private set; }
        /// <summary>The app's data folder (its shared preferences), kept between starts as on a device. When not
        /// given, Start makes a fresh one under the temp folder and Dispose removes it.</summary>
        public string DataDir { get; set; }
        bool freshDataDir;

        public void Start(string appAssemblyPath, string assetsDir = null)
        {
            var path = Path.GetFullPath(appAssemblyPath);
            assetsDir ??= Path.Combine(Path.GetDirectoryName(path), "Assets");
            if (Directory.Exists(assetsDir)) Android.Content.Res.AssetManager.Root = assetsDir;
            Assembly app;
            try { app = Assembly.Load(AssemblyName.GetAssemblyName(path)); } // the host references the app
            catch (FileNotFoundException) { app = Assembly.LoadFrom(path); } // its dependencies come from its folder
            Start(app);
        }

        /// <summary>Creates the application, launches the activity marked MainLauncher and waits until the UI thread is idle.</summary>
        public void Start(Assembly app)
        {
            text = new ScreenText(app);
            if (DataDir == null) { DataDir = Path.Combine(Path.GetTempPath(), "androidhost-" + Guid.NewGuid().ToString("N")); freshDataDir = true; }
            Directory.CreateDirectory(DataDir);
            Context.DataDir = DataDir;
            var launcher = ScreenText.Types(app).FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("no activity with MainLauncher = true in " + app.GetName().Name);
            ui.Crash = OnCrash;
            ui.Invoke(() =>
            {
                Application.SynchronizationContext = ui;
                var application = new Application();
                Application.Context = application;
                Context.ActivityStarter = starter = (from, intent) => { ui.Post(_ => Launch(intent), null); return true; };
                Activity.Finished += OnFinished;
                Dialog.Shown += OnDialogShown;
                application.OnCreate();
                Launch(new Intent(application, launcher) { Action = Intent.ActionMain, Flags = ActivityFlags.NewTask });
            });
            Pump();
        }

        Func<Context, Intent, bool> starter;
        void OnFinished(object sender, EventArgs e) => ui.Post(_ => Finish((Activity)sender), null);
        void OnDialogShown(object sender, EventArgs e) { lock (dialogs) if (!dialogs.Contains((Dialog)sender)) dialogs.Add((Dialog)sender); }

        /// <summary>Lets go of the stand-in's hooks and ends the UI thread (as when the process is killed: no more lifecycle calls).</summary>
        public void Dispose()
        {
            Activity.Finished -= OnFinished;
            Dialog.Shown -= OnDialogShown;
            if (Context.ActivityStarter == starter) Context.ActivityStarter = null;
            if (Application.SynchronizationContext == ui) Application.SynchronizationContext = new System.Threading.SynchronizationContext();
            ui.Dispose();
            if (Context.DataDir == DataDir) Context.DataDir = null;
            if (freshDataDir) try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }

        void OnCrash(Exception e)
        {
            Errors.Add(e);
            Android.Runtime.AndroidEnvironment.RaiseUnhandled(e);
            Out.WriteLine("[os] uncaught exception on the UI thread: " + e);
        }

        // ---- the activity stack (UI thread only) ----

        void Launch(Intent intent)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                OutsideIntents.Add(intent);
                Out.WriteLine("[os] intent for another app: " + ScreenText.Describe(intent));
                return;
            }
            var prev = stack.LastOrDefault();
            if (prev != null && prev.GetType() == type && (intent.Flags & SingleTop) != 0) { prev.Intent = intent; prev.PerformNewIntent(intent); return; }

            var cleared = new List<Activity>();
            if ((intent.Flags & ClearTask) != 0) cleared.AddRange(stack);
            else if ((intent.Flags & ClearTop) != 0)
            {
                int i = stack.FindLastIndex(a => a.GetType() == type);
                if (i >= 0) cleared.AddRange(stack.Skip(i));
            }

            if (prev != null) Pause(prev);
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            foreach (var a in cleared) stack.Remove(a);
            stack.Add(activity);
            states[activity] = State.Created;
            activity.PerformCreate(null);
            if (activity.IsFinishing) return;
            activity.PerformStart();
            Resume(activity);

            foreach (var a in cleared) Destroy(a);
            if (prev != null && stack.Contains(prev))
            {
                if (prev.IsFinishing || prev.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) { stack.Remove(prev); Destroy(prev); }
                else Stop(prev);
            }
        }

        /// <summary>An activity finished: it leaves the stack, and the one below comes back when it was on top.</summary>
        void Finish(Activity activity)
        {
            if (!stack.Contains(activity)) { if (states.ContainsKey(activity)) Destroy(activity); return; }
            bool wasTop = stack.Last() == activity;
            stack.Remove(activity);
            if (wasTop)
            {
                Pause(activity);
                var below = stack.LastOrDefault();
                if (below != null)
                {
                    if (states[below] == State.Stopped) { below.PerformStart(); }
                    Resume(below);
                }
            }
            Destroy(activity);
            if (stack.Count == 0) { Closed = true; Out.WriteLine("[os] the last activity finished: the app is closed"); }
        }

        void Resume(Activity a) { a.PerformResume(); states[a] = State.Resumed; }
        void Pause(Activity a) { if (states[a] == State.Resumed) { a.PerformPause(); states[a] = State.Paused; } }
        void Stop(Activity a)
        {
            Pause(a);
            if (states[a] != State.Paused) return;
            if (!a.IsFinishing) a.PerformSaveInstanceState(new Bundle());
            a.PerformStop(); states[a] = State.Stopped;
        }
        void Destroy(Activity a)
        {
            if (!states.ContainsKey(a)) return;
            Stop(a);
            a.PerformDestroy(); states.Remove(a);
            lock (dialogs) dialogs.RemoveAll(d => d.Context == a);
        }

        // ---- input (each call runs on the UI thread, then waits until it is idle) ----

        /// <summary>Waits until the UI thread has been idle for Quiet (at most MaxWait, or the given time).</summary>
        public bool Pump(TimeSpan? max = null) => ui.WaitIdle(Quiet, max ?? MaxWait);

        /// <summary>Prints the top activity, its fragments and views, the dialogs shown and the toasts since the last call.</summary>
        /// <param name="all">print every view, also layouts with neither id nor text</param>
        public string Screen(bool all = false) => ui.Invoke(() => text.Render(stack.LastOrDefault(), ShownDialogs(), all));

        /// <summary>Taps the view: a click on it, or on the first clickable view or list item above it. With x and y
        /// (view coordinates) a touch down and up is sent to it instead (the board).</summary>
        public void Tap(string id, float? x = null, float? y = null) => Act(() =>
        {
            var view = Find(id);
            if (x.HasValue && y.HasValue) { Touch(view, x.Value, y.Value); return; }
            for (var v = view; v != null; v = v.Parent as View)
            {
                if (v.Clickable || v.HasOnClickListeners)
                {
                    if (!v.Enabled) throw new InputException(id + " is disabled");
                    v.PerformClick(); return;
                }
                if (v.Parent is AdapterView list && list is ViewGroup g) { int i = g.IndexOfChild(v); list.PerformItemClick(v, i, Adapter(list)?.GetItemId(i) ?? i); return; }
            }
            Touch(view, view.Width / 2f, view.Height / 2f);
        });

        /// <summary>A finger put down at (x1, y1), moved to and lifted at (x2, y2), in the view's coordinates.</summary>
        public void Drag(string id, float x1, float y1, float x2, float y2) => Act(() =>
        {
            var view = Find(id);
            view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, x1, y1));
            view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Move, x2, y2));
            view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, x2, y2));
        });

        static void Touch(View view, float x, float y)
        {
            view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, x, y));
            view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, x, y));
        }

        /// <summary>Types text into a text field (it takes the focus, its text is replaced) or a search view.</summary>
        public void Type(string id, string value) => Act(() =>
        {
            var view = Find(id);
            switch (view)
            {
                case SearchView s: s.SetQuery(value, false); break;
                case TextView t:
                    var focused = t.RootView.FindFocus();
                    if (focused != null && focused != t) focused.DispatchFocus(false);
                    if (!t.IsFocused) t.DispatchFocus(true);
                    t.Text = value; break;
                default: throw new InputException(id + " is a " + view.GetType().Name + ", not a text field");
            }
        });

        /// <summary>Presses the keyboard's action key (Done, Go, Search...) in a text field.</summary>
        public void Enter(string id) => Act(() =>
        {
            if (Find(id) is not TextView t) throw new InputException(id + " is not a text field");
            t.OnEditorAction(t.ImeOptions);
        });

        /// <summary>Picks item <paramref name="index"/> of a list (item click), a spinner (selection) or a pager (page).</summary>
        public void Pick(string id, int index) => Act(() =>
        {
            var view = Find(id);
            switch (view)
            {
                case AbsListView l:
                    if (index < 0 || index >= l.ChildCount) throw new InputException(id + " has " + l.ChildCount + " items");
                    l.PerformItemClick(l.GetChildAt(index), index, l.Adapter?.GetItemId(index) ?? index); break;
                case Spinner s:
                    if (index < 0 || index >= s.Count) throw new InputException(id + " has " + s.Count + " items");
                    s.SetSelection(index); break;
                case Android.Support.V4.View.ViewPager p: p.SetCurrentItem(index); break;
                default: throw new InputException(id + " is a " + view.GetType().Name + ", not a list");
            }
        });

        /// <summary>Presses a button (-1 positive, -2 negative, -3 neutral) or picks an item of the top alert dialog.</summary>
        public void Press(int which) => Act(() =>
        {
            var alert = ShownDialogs().OfType<AlertDialog>().LastOrDefault() ?? throw new InputException("no alert dialog is shown");
            alert.Click(which);
        });

        /// <summary>Follows a link in a web view (its client may take it).</summary>
        public void Link(string id, string url) => Act(() =>
        {
            if (Find(id) is not Android.Webkit.WebView w) throw new InputException(id + " is not a web view");
            w.NavigateTo(url);
        });

        /// <summary>The back key: a shown cancelable dialog is cancelled, otherwise the top activity's OnBackPressed.</summary>
        public void Back() => Act(() =>
        {
            var dialog = ShownDialogs().LastOrDefault();
            if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); return; }
            (stack.LastOrDefault() ?? throw new InputException("no activity")).OnBackPressed();
        });

        void Act(Action a) { ui.Invoke(a); Pump(); }

        static IAdapter Adapter(AdapterView v) => v switch { AbsListView l => l.Adapter, Spinner s => s.Adapter, _ => null };

        List<Dialog> ShownDialogs() { lock (dialogs) { dialogs.RemoveAll(d => !d.IsShowing); return dialogs.ToList(); } }

        /// <summary>Finds a shown view by id name (or number), in the top dialog while one is shown; "name#2" is the third one shown.</summary>
        View Find(string id)
        {
            int nth = 0, hash = id.LastIndexOf('#');
            var name = id;
            if (hash > 0 && int.TryParse(id.Substring(hash + 1), out nth)) name = id.Substring(0, hash);
            int number = text.IdOf(name);
            var dialogsShown = ShownDialogs(); // a dialog takes the touches while it is shown
            var roots = dialogsShown.AsEnumerable().Reverse().Select(d => d.ContentView).Where(v => v != null).ToList();
            if (dialogsShown.Count == 0 && stack.Count > 0) roots.Add(stack.Last().Window.DecorView);
            var found = roots.SelectMany(r => ScreenText.Matches(r, number)).ToList();
            var shown = found.Where(v => v.IsShown).ToList();
            if (nth < shown.Count) return shown[nth];
            throw new InputException(found.Count > shown.Count ? id + " is not shown" : "no view " + id + (dialogsShown.Count > 0 ? " in the dialog shown" : " on the screen"));
        }
    }

    /// <summary>Input the screen cannot take (no such view, not shown, disabled, not a list...).</summary>
    public sealed class InputException : Exception { public InputException(string message) : base(message) { } }
}
