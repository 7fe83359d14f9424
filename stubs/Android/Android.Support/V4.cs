// Stand-in for the Android support library v4 (Android.Support.V4.App/View/Content/Widget/Graphics.Drawable): fragments run
// their lifecycle with their host, fragment transactions add, replace, remove and pop; the pager builds its pages.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }
        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal FragmentManager manager; internal FragmentManager childManager; internal int state; internal bool inBackStack, createdOnce;
        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public Android.Content.Res.Resources Resources => (Activity ?? Android.App.Application.Context).Resources;
        public View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public FragmentManager FragmentManager => manager;
        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity, this);
        public bool IsAdded => Activity != null && manager != null && !IsRemoving;
        public bool IsRemoving { get; internal set; }
        public bool IsDetached { get; internal set; }
        public bool IsHidden { get; internal set; }
        public virtual bool IsVisible => IsAdded && !IsHidden && View != null && View.Parent != null && View.Visibility == ViewStates.Visible;
        public bool RetainInstance { get; set; }
        public void StartActivity(Intent intent) => Activity?.StartActivity(intent);
        public virtual void OnAttach(Context context) { }
        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnViewStateRestored(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnHiddenChanged(bool hidden) { }
        public virtual void OnLowMemory() { }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity() { fragments = new FragmentManager(this, null); }
        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : this() { }
        readonly FragmentManager fragments;
        public virtual FragmentManager SupportFragmentManager => fragments;
        protected override void OnCreate(Bundle savedInstanceState) { base.OnCreate(savedInstanceState); fragments.MoveTo(FragmentManager.ActivityCreated); }
        protected override void OnStart() { base.OnStart(); fragments.MoveTo(FragmentManager.Started); }
        protected override void OnPostResume() { base.OnPostResume(); OnResumeFragments(); }
        protected virtual void OnResumeFragments() => fragments.MoveTo(FragmentManager.Resumed);
        protected override void OnPause() { fragments.MoveTo(FragmentManager.Started); base.OnPause(); }
        protected override void OnStop() { fragments.MoveTo(FragmentManager.ActivityCreated); base.OnStop(); }
        protected override void OnDestroy() { fragments.MoveTo(FragmentManager.Initializing); base.OnDestroy(); }
        protected override void OnSaveInstanceState(Bundle outState) { base.OnSaveInstanceState(outState); foreach (var f in fragments.Active) f.OnSaveInstanceState(outState); }
        public override void OnBackPressed() { if (!fragments.PopBackStackImmediate()) Finish(); }
        public virtual void OnAttachFragment(Fragment fragment) { }
        public override void OnLowMemory() { base.OnLowMemory(); foreach (var f in fragments.Active) f.OnLowMemory(); }
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { base.OnConfigurationChanged(newConfig); foreach (var f in fragments.Active) f.OnConfigurationChanged(newConfig); }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;
        public const int PopBackStackInclusive = 1;
        internal FragmentManager(FragmentActivity host, Fragment parent) { ownHost = host; ParentFragment = parent; if (parent != null) level = parent.state; }
        readonly FragmentActivity ownHost; int level;
        FragmentActivity host => ParentFragment != null ? ParentFragment.Activity : ownHost;
        internal Fragment ParentFragment { get; }
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        readonly Queue<FragmentTransaction> pending = new Queue<FragmentTransaction>();
        bool executing;
        internal IEnumerable<Fragment> Active => added.ToArray();
        /// <summary>The fragments added (null when there are none, as the support library answers).</summary>
        public IList<Fragment> Fragments => added.Count == 0 ? null : added.ToList();
        public int BackStackEntryCount => backStack.Count;
        public IBackStackEntry GetBackStackEntryAt(int index) => backStack[index];
        public event EventHandler BackStackChanged;
        public bool IsDestroyed => level == Initializing && host?.IsDestroyed == true;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => added.LastOrDefault(f => f.Tag == tag) ?? backStack.SelectMany(b => b.Ops).Select(o => o.fragment).LastOrDefault(f => f.Tag == tag && f.inBackStack);
        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id);
        internal void Enqueue(FragmentTransaction t) { pending.Enqueue(t); if (!executing) ExecutePending(false); }
        public bool ExecutePendingTransactions() => ExecutePending(true);
        /// <summary>Runs the waiting transactions; when strict, a missing container view is an error (as on a device), otherwise the transaction waits.</summary>
        bool ExecutePending(bool strict)
        {
            if (executing) return false; bool any = false; executing = true;
            try { while (pending.Count > 0) { var t = pending.Peek(); if (!CanRun(t)) { if (strict) { pending.Dequeue(); throw new Java.Lang.IllegalArgumentException("No view found for id " + t.Ops.First(o => o.kind != OpKind.Remove && o.containerId != 0 && FindContainer(o.containerId) == null).containerId + " for fragment"); } break; } pending.Dequeue(); Run(t); any = true; } }
            finally { executing = false; }
            return any;
        }
        bool CanRun(FragmentTransaction t) => t.Ops.All(o => o.kind == OpKind.Remove || o.containerId == 0 || FindContainer(o.containerId) != null);
        ViewGroup FindContainer(int id) => ParentFragment != null ? ParentFragment.View?.FindViewById(id) as ViewGroup : host?.FindViewById(id) as ViewGroup;
        void Run(FragmentTransaction t)
        {
            var record = new BackStackRecord(t.Name);
            foreach (var op in t.Ops)
            {
                switch (op.kind)
                {
                    case OpKind.Add: AddFragment(op.fragment, op.containerId, op.tag); record.Ops.Add(op); break;
                    case OpKind.Replace:
                        foreach (var old in added.Where(f => f.Id == op.containerId).ToList()) { RemoveFragment(old, t.AddToStack); record.Ops.Add(new Op(OpKind.Remove, old, op.containerId, old.Tag)); }
                        AddFragment(op.fragment, op.containerId, op.tag); record.Ops.Add(new Op(OpKind.Add, op.fragment, op.containerId, op.tag)); break;
                    case OpKind.Remove: if (added.Contains(op.fragment)) { var o = new Op(OpKind.Remove, op.fragment, op.fragment.Id, op.fragment.Tag); RemoveFragment(op.fragment, t.AddToStack); record.Ops.Add(o); } break;
                    case OpKind.Hide: op.fragment.IsHidden = true; if (op.fragment.View != null) op.fragment.View.Visibility = ViewStates.Gone; op.fragment.OnHiddenChanged(true); record.Ops.Add(op); break;
                    case OpKind.Show: op.fragment.IsHidden = false; if (op.fragment.View != null) op.fragment.View.Visibility = ViewStates.Visible; op.fragment.OnHiddenChanged(false); record.Ops.Add(op); break;
                    case OpKind.Detach: op.fragment.IsDetached = true; BringTo(op.fragment, Created); record.Ops.Add(op); break;
                    case OpKind.Attach: op.fragment.IsDetached = false; BringTo(op.fragment, level); record.Ops.Add(op); break;
                }
            }
            if (t.AddToStack) { backStack.Add(record); BackStackChanged?.Invoke(this, EventArgs.Empty); }
        }
        void AddFragment(Fragment f, int containerId, string tag)
        {
            if (added.Contains(f)) throw new Java.Lang.IllegalStateException("Fragment already added: " + f);
            f.manager = this; f.Id = containerId; f.Tag = tag ?? f.Tag; f.IsRemoving = false; f.inBackStack = false; f.IsDetached = false;
            added.Add(f); BringTo(f, level);
        }
        void RemoveFragment(Fragment f, bool toBackStack)
        {
            f.IsRemoving = true; f.inBackStack = toBackStack; added.Remove(f);
            BringTo(f, toBackStack ? Created : Initializing);
            if (!toBackStack) { f.manager = null; }
        }
        /// <summary>Moves one fragment up or down its lifecycle to the given level.</summary>
        void BringTo(Fragment f, int target)
        {
            if (f.IsDetached && target > Created) target = Created;
            while (f.state < target)
            {
                switch (f.state)
                {
                    case Initializing:
                        f.Activity = host; f.OnAttach((Context)host); f.OnAttach((Android.App.Activity)host); host?.OnAttachFragment(f);
                        // Lifecycle callbacks in this stub always get a null saved state, so a
                        // recreated fragment starts fresh. The support library passes the state
                        // that was saved for that fragment.
                        if (!f.createdOnce) { f.OnCreate(null); f.createdOnce = true; }
                        f.state = Created; break;
                    case Created:
                        var container = f.Id != 0 ? FindContainer(f.Id) : null;
                        var view = f.OnCreateView(LayoutInflater.From(host), container, null);
                        f.View = view;
                        if (view != null) { if (container != null && view.Parent == null) container.AddView(view); f.OnViewCreated(view, null); if (f.IsHidden) view.Visibility = ViewStates.Gone; }
                        f.OnActivityCreated(null); f.OnViewStateRestored(null); f.state = ActivityCreated; break;
                    case ActivityCreated: f.OnStart(); f.state = Started; break;
                    case Started: f.OnResume(); f.state = Resumed; break;
                }
                if (f.childManager != null) f.childManager.MoveTo(f.state);
            }
            while (f.state > target)
            {
                if (f.childManager != null) f.childManager.MoveTo(f.state - 1);
                switch (f.state)
                {
                    case Resumed: f.OnPause(); f.state = Started; break;
                    case Started: f.OnStop(); f.state = ActivityCreated; break;
                    case ActivityCreated:
                        f.OnDestroyView();
                        if (f.View?.Parent is ViewGroup p) p.RemoveView(f.View);
                        f.View = null; f.state = Created; break;
                    case Created:
                        if (!f.inBackStack && !f.RetainInstance) { f.OnDestroy(); f.createdOnce = false; }
                        f.OnDetach(); f.Activity = null; f.state = Initializing; break;
                }
            }
        }
        internal void MoveTo(int newLevel)
        {
            level = newLevel;
            foreach (var f in added.ToArray()) BringTo(f, newLevel);
            if (newLevel >= ActivityCreated) ExecutePending(newLevel >= Started);
        }
        public void PopBackStack() => Post(() => PopBackStackImmediate());
        public void PopBackStack(string name, int flags) => Post(() => PopBackStackImmediate(name, flags));
        /// <summary>
        /// The id and flags are ignored here, and only the top entry is popped. The library instead
        /// pops back to the entry with that id, and includes that entry too when
        /// PopBackStackInclusive is set.
        /// </summary>
        public void PopBackStack(int id, int flags) => Post(() => PopBackStackImmediate());
        /// <summary>
        /// Post runs the pop at once, so every PopBackStack overload in this stub acts immediately.
        /// The support library only enqueues the pop to run later on the main thread, so
        /// BackStackEntryCount read right after a call differs between the two.
        /// </summary>
        void Post(Action a) => a();
        public bool PopBackStackImmediate()
        {
            ExecutePending(false);
            if (backStack.Count == 0) return false;
            Pop(backStack[backStack.Count - 1]); BackStackChanged?.Invoke(this, EventArgs.Empty); return true;
        }
        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePending(false);
            if (backStack.Count == 0) return false;
            int index;
            if (name == null) index = (flags & PopBackStackInclusive) != 0 ? 0 : backStack.Count - 1;
            else { index = backStack.FindLastIndex(b => b.Name == name); if (index < 0) return false; if ((flags & PopBackStackInclusive) == 0) index++; }
            if (index >= backStack.Count) return false;
            while (backStack.Count > index) Pop(backStack[backStack.Count - 1]);
            BackStackChanged?.Invoke(this, EventArgs.Empty); return true;
        }
        void Pop(BackStackRecord record)
        {
            backStack.Remove(record);
            for (int i = record.Ops.Count - 1; i >= 0; i--)
            {
                var op = record.Ops[i];
                switch (op.kind)
                {
                    case OpKind.Add: if (added.Contains(op.fragment)) RemoveFragment(op.fragment, false); break;
                    case OpKind.Remove: AddFragment(op.fragment, op.containerId, op.tag); break;
                    case OpKind.Hide: op.fragment.IsHidden = false; if (op.fragment.View != null) op.fragment.View.Visibility = ViewStates.Visible; op.fragment.OnHiddenChanged(false); break;
                    case OpKind.Show: op.fragment.IsHidden = true; if (op.fragment.View != null) op.fragment.View.Visibility = ViewStates.Gone; op.fragment.OnHiddenChanged(true); break;
                    case OpKind.Detach: op.fragment.IsDetached = false; BringTo(op.fragment, level); break;
                    case OpKind.Attach: op.fragment.IsDetached = true; BringTo(op.fragment, Created); break;
                }
            }
        }
        public interface IBackStackEntry : IJavaObject { }
        class BackStackRecord : Java.Lang.Object, IBackStackEntry { public BackStackRecord(string name) { Name = name; } public string Name { get; } public List<Op> Ops { get; } = new List<Op>(); }
        internal enum OpKind { Add, Replace, Remove, Hide, Show, Detach, Attach }
        internal class Op { public Op(OpKind kind, Fragment fragment, int containerId, string tag) { this.kind = kind; this.fragment = fragment; this.containerId = containerId; this.tag = tag; } public OpKind kind; public Fragment fragment; public int containerId; public string tag; }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitNone = 0, TransitFragmentOpen = 4097, TransitFragmentClose = 8194, TransitFragmentFade = 4099, TransitEnterMask = 4096, TransitExitMask = 8192;
        readonly FragmentManager manager; bool committed;
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        internal List<FragmentManager.Op> Ops { get; } = new List<FragmentManager.Op>();
        internal bool AddToStack; internal string Name;
        FragmentTransaction Op(FragmentManager.OpKind kind, Fragment f, int id, string tag) { Ops.Add(new FragmentManager.Op(kind, f, id, tag)); return this; }
        public FragmentTransaction Add(Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, 0, tag);
        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Add, fragment, containerViewId, null);
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Add, fragment, containerViewId, tag);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId, null);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(FragmentManager.OpKind.Replace, fragment, containerViewId, tag);
        public FragmentTransaction Remove(Fragment fragment) => Op(FragmentManager.OpKind.Remove, fragment, 0, null);
        public FragmentTransaction Hide(Fragment fragment) => Op(FragmentManager.OpKind.Hide, fragment, 0, null);
        public FragmentTransaction Show(Fragment fragment) => Op(FragmentManager.OpKind.Show, fragment, 0, null);
        public FragmentTransaction Detach(Fragment fragment) => Op(FragmentManager.OpKind.Detach, fragment, 0, null);
        public FragmentTransaction Attach(Fragment fragment) => Op(FragmentManager.OpKind.Attach, fragment, 0, null);
        public FragmentTransaction AddToBackStack(string name) { AddToStack = true; Name = name; return this; }
        public FragmentTransaction DisallowAddToBackStack() { AddToStack = false; return this; }
        /// <summary>
        /// This setter and the other animation, transition and reordering setters below only return
        /// the transaction. Nothing is animated or reordered here, unlike the library.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;
        public FragmentTransaction SetTransition(int transit) => this;
        public FragmentTransaction SetTransitionStyle(int styleRes) => this;
        public FragmentTransaction SetReorderingAllowed(bool allowed) => this;
        public bool IsEmpty => Ops.Count == 0;
        /// <summary>Runs the transaction now when its containers exist, otherwise when the host reaches them.</summary>
        public int Commit() { if (committed) throw new Java.Lang.IllegalStateException("commit already called"); committed = true; manager.Enqueue(this); return 0; }
        public int CommitAllowingStateLoss() => Commit();
        /// <summary>
        /// This stub's CommitNow accepts a transaction marked AddToBackStack and can still leave it
        /// waiting for a missing container. The library throws IllegalStateException in the first
        /// case and otherwise runs the transaction synchronously.
        /// </summary>
        public void CommitNow() => Commit();
        public void CommitNowAllowingStateLoss() => Commit();
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);
        /// <summary>
        /// No fragment state is saved when a page is destroyed or restored when it is rebuilt, and
        /// each page commits its own transaction. The library saves each removed fragment's state,
        /// hands it back to the new instance, and commits all changes in FinishUpdate.
        /// </summary>
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) { var f = GetItem(position); manager.BeginTransaction().Add(container.Id, f).Commit(); return f; }
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { if (@object is Fragment f && f.FragmentManager == manager) manager.BeginTransaction().Remove(f).Commit(); }
        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1, PositionNone = -2;
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => InstantiateItem((Android.Views.View)container, position);
        public virtual Java.Lang.Object InstantiateItem(Android.Views.View container, int position) => throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => DestroyItem((Android.Views.View)container, position, @object);
        public virtual void DestroyItem(Android.Views.View container, int position, Java.Lang.Object @object) => throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual void StartUpdate(ViewGroup container) { }
        public virtual void FinishUpdate(ViewGroup container) { }
        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
        internal event EventHandler Changed;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// This pager has no touch handling, scrolling, measuring or side-by-side layout, unlike the
    /// library view. Pages change only through CurrentItem or SetCurrentItem. Populate then leaves
    /// only the current page's view visible and sets the others to Invisible.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        PagerAdapter adapter; int current; readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null) { adapter.Changed -= OnChanged; foreach (var kv in pages.ToList()) adapter.DestroyItem(this, kv.Key, kv.Value); pages.Clear(); }
                adapter = value; current = 0;
                if (adapter != null) { adapter.Changed += OnChanged; Populate(); }
            }
        }
        void OnChanged(object sender, EventArgs e)
        {
            foreach (var kv in pages.ToList()) { var p = adapter.GetItemPosition(kv.Value); if (p == PagerAdapter.PositionNone || kv.Key >= adapter.Count) { pages.Remove(kv.Key); adapter.DestroyItem(this, kv.Key, kv.Value); } }
            if (current >= adapter.Count) current = Math.Max(0, adapter.Count - 1);
            Populate();
        }
        public int OffscreenPageLimit { get => limit; set { limit = Math.Max(1, value); if (adapter != null) Populate(); } }
        int limit = 1;
        public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
        public void SetCurrentItem(int item) => SetCurrentItem(item, true);
        /// <summary>
        /// smoothScroll is ignored. The selection, a scroll event with offset 0 and the idle scroll
        /// state are all dispatched at once with no animation, where the library would scroll over
        /// time.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0) return;
            item = Math.Max(0, Math.Min(adapter.Count - 1, item)); bool changed = item != current; current = item; Populate();
            if (changed || first) { first = false; DispatchSelected(item); }
        }
        bool first = true;
        void DispatchSelected(int item)
        {
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            listener?.OnPageSelected(item); foreach (var l in listeners.ToArray()) l.OnPageSelected(item);
            OnPageScrolled(item, 0, 0); PageScrolled?.Invoke(this, new PageScrolledEventArgs(item, 0, 0)); listener?.OnPageScrolled(item, 0, 0); foreach (var l in listeners.ToArray()) l.OnPageScrolled(item, 0, 0);
            PageScrollStateChanged?.Invoke(this, new PageScrollStateChangedEventArgs(ScrollStateIdle)); listener?.OnPageScrollStateChanged(ScrollStateIdle); foreach (var l in listeners.ToArray()) l.OnPageScrollStateChanged(ScrollStateIdle);
        }
        /// <summary>Builds the pages within OffscreenPageLimit of the current one and drops the others.</summary>
        void Populate()
        {
            if (adapter == null) return;
            adapter.StartUpdate(this);
            int from = Math.Max(0, current - limit), to = Math.Min(adapter.Count - 1, current + limit);
            foreach (var kv in pages.ToList()) if (kv.Key < from || kv.Key > to) { pages.Remove(kv.Key); adapter.DestroyItem(this, kv.Key, kv.Value); }
            for (int i = from; i <= to; i++) if (!pages.ContainsKey(i)) pages[i] = adapter.InstantiateItem(this, i);
            if (pages.TryGetValue(current, out var cur)) adapter.SetPrimaryItem(this, current, cur);
            adapter.FinishUpdate(this);
            for (int i = 0; i < ChildCount; i++) { var c = GetChildAt(i); c.Visibility = pages.TryGetValue(current, out var o) && adapter.IsViewFromObject(c, o) ? ViewStates.Visible : ViewStates.Invisible; }
        }
        protected virtual void OnPageScrolled(int position, float offset, int offsetPixels) { }
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public event EventHandler<PageScrolledEventArgs> PageScrolled;
        public event EventHandler<PageScrollStateChangedEventArgs> PageScrollStateChanged;
        IOnPageChangeListener listener; readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        public void SetOnPageChangeListener(IOnPageChangeListener l) => listener = l;
        public interface IOnPageChangeListener : IJavaObject { void OnPageScrollStateChanged(int state); void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels); void OnPageSelected(int position); }
        public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int position) { Position = position; } public int Position { get; } }
        public class PageScrolledEventArgs : EventArgs { public PageScrolledEventArgs(int position, float offset, int pixels) { Position = position; PositionOffset = offset; PositionOffsetPixels = pixels; } public int Position { get; } public float PositionOffset { get; } public int PositionOffsetPixels { get; } }
        public class PageScrollStateChangedEventArgs : EventArgs { public PageScrollStateChangedEventArgs(int state) { State = state; } public int State { get; } }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// The drawable is read through Resources.GetDrawable with no theme. The library uses the
        /// context's own GetDrawable on newer Android, so theme attributes resolve there but not
        /// here.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
    public class FileProvider : Android.Content.ContentProvider
    {
        /// <summary>
        /// The URI is built from the authority and the file name alone, so two files with the same
        /// name in different folders get the same URI. The library maps the file's full path
        /// through the roots declared in the provider's paths XML and throws
        /// IllegalArgumentException for a file outside them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + "/files/" + Uri.EscapeDataString(file.Name));
    }
}
namespace Android.Content { public abstract class ContentProvider : Java.Lang.Object { } }

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// This stub has no refresh indicator, Refreshing property or refresh listener, all of which
    /// the library class provides.
    /// </summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    /// <summary>
    /// Empty in this stub, while the library class holds static helpers such as Wrap and SetTint.
    /// </summary>
    public static class DrawableCompat
    {
    }
}
