// Stand-in for Android.Views: views keep their properties, layout parameters and children and raise their events;
// nothing is drawn. LayoutInflater hands layout ids to a factory the host installs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, Center = 17}
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3}
    public enum DescendantFocusability { BlockDescendants = 393216 }
    public enum LayerType { Hardware = 2 }
    public enum FocusSearchDirection { Right = 66}
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824 }

    public class KeyEvent : Java.Lang.Object { }
    public class MotionEvent : Java.Lang.Object
    {
        float x, y;
        /// <summary>
        /// Android's MotionEvent has no public constructor and is made through obtain; here both
        /// DownTime and EventTime are set to the current time.
        /// </summary>
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; this.x = x; this.y = y; EventTime = DownTime = Java.Lang.JavaSystem.CurrentTimeMillis(); }
        /// <summary>
        /// Copies only the action and position, so the copy gets fresh times, while Android's
        /// obtain(MotionEvent) keeps the source's down and event times.
        /// </summary>
        public static MotionEvent Obtain(MotionEvent other) => new MotionEvent(other.Action, other.x, other.y);
        public MotionEventActions Action { get; set; }
        public long DownTime { get; private set; } public long EventTime { get; private set; }
        public float GetX() => x; public float GetY() => y;
        public void OffsetLocation(float dx, float dy) { x += dx; y += dy; }
        public void SetLocation(float nx, float ny) { x = nx; y = ny; }
    }

    public class View : Java.Lang.Object, Android.Graphics.Drawables.Drawable.ICallback
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { Attributes = attrs; if (attrs != null) Id = attrs.GetIdAttributeResourceValue(NoId); }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public const int NoId = -1;
        public IAttributeSet Attributes { get; }
        public Context Context { get; private set; }
        public virtual Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;
        public virtual int Id { get; set; } = NoId;
        public virtual Java.Lang.Object Tag { get; set; }
        /// <summary>
        /// Calls OnVisibilityChanged on this view only; Android also passes the change to every
        /// descendant.
        /// </summary>
        public virtual ViewStates Visibility { get => visibility; set { var old = visibility; visibility = value; if (old != value) OnVisibilityChanged(this, value); } }
        ViewStates visibility;
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public virtual bool Activated { get; set; }
        public virtual bool Pressed { get; set; }
        public bool IsFocused { get; private set; }
        /// <summary>
        /// A visible view with no parent counts as shown here, whereas Android's isShown is false
        /// for a view whose chain of parents does not reach a window.
        /// </summary>
        public virtual bool IsShown => Visibility == ViewStates.Visible && (Parent as View)?.IsShown != false;
        public bool IsAttachedToWindow { get; private set; }
        /// <summary>Attaches or detaches this view tree as a window's root (the host's part); attaching lays it out at the given size.</summary>
        public void AttachAsWindowRoot(bool attached, int width, int height)
        {
            DispatchAttached(attached);
            if (!attached) return;
            windowWidth = width; windowHeight = height;
            Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            Layout(0, 0, width, height);
            ViewTreeObserver.DispatchOnGlobalLayout();
        }
        int windowWidth, windowHeight; bool layoutRequested;
        public virtual float Alpha { get; set; } = 1f;
        public virtual float TranslationX { get; set; }
        public virtual float TranslationY { get; set; }
        public virtual float GetX() => Left + TranslationX; public virtual void SetX(float x) => TranslationX = x - Left;
        public virtual float GetY() => Top + TranslationY; public virtual void SetY(float y) => TranslationY = y - Top;
        public int Left { get; set; } public int Top { get; set; } public int Right { get; set; } public int Bottom { get; set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int MinimumWidth { get; set; } public int MinimumHeight { get; set; }
        public int PaddingLeft { get; private set; } public int PaddingTop { get; private set; } public int PaddingRight { get; private set; } public int PaddingBottom { get; private set; }
        public virtual void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public int ScrollX { get; set; } public int ScrollY { get; set; }
        public virtual void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public View RootView { get { View v = this; while (v.Parent is View p) v = p; return v; } }
        public Android.OS.IBinder WindowToken => IsAttachedToWindow ? windowToken : null;
        readonly Android.OS.IBinder windowToken = new Android.OS.Binder();
        public ViewTreeObserver ViewTreeObserver => RootView == this ? (observer ??= new ViewTreeObserver()) : RootView.ViewTreeObserver;
        ViewTreeObserver observer;
        public Drawable Background { get => background; set => SetBackgroundDrawable(value); }
        Drawable background;
        public virtual void SetBackgroundDrawable(Drawable d) { background = d; Invalidate(); }
        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public virtual void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Resources.GetDrawable(resid);
        public virtual Animations.Animation Animation { get; set; }
        /// <summary>
        /// Each read makes a new bitmap of at least 1 by 1 pixels, so a 0 by 0 view gives 1 by 1,
        /// with nothing of the view drawn into it; Android renders the view into its cache.
        /// </summary>
        public Bitmap DrawingCache => DrawingCacheEnabled ? Bitmap.CreateBitmap(Math.Max(1, Width), Math.Max(1, Height), Bitmap.Config.Argb8888) : null;
        public bool HorizontalScrollBarEnabled { get; set; } = true;
        public bool VerticalScrollBarEnabled { get; set; } = true;
        /// <summary>
        /// Gives one entry when pressed, else one when selected, else none; Android's array also
        /// reflects enabled, focused, window-focus and other states.
        /// </summary>
        public int[] GetDrawableState() => Pressed ? new[] { 16842919 } : Selected ? new[] { 16842913 } : new int[0];
        public virtual View FindFocus() => IsFocused ? this : null;
        public bool DrawingCacheEnabled { get; set; }
        public LayerType LayerType { get; private set; }
        public void SetLayerType(LayerType type, Paint paint) => LayerType = type;
        public bool WillNotDraw { get; private set; }
        public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;
        public int InvalidateCount { get; private set; }
        /// <summary>
        /// Only counts calls in InvalidateCount; no redraw is scheduled as on Android.
        /// </summary>
        public virtual void Invalidate() => InvalidateCount++;
        public void Invalidate(Rect dirty) => Invalidate();
        public void Invalidate(int l, int t, int r, int b) => Invalidate();
        /// <summary>As on a device: the window the view is in is laid out again once the work posted before it has run.</summary>
        public virtual void RequestLayout()
        {
            var root = this; while (root.Parent is View p) root = p;
            if (!root.IsAttachedToWindow || root.windowWidth == 0 || root.layoutRequested) return;
            root.layoutRequested = true;
            root.Post(() => { root.layoutRequested = false; if (root.IsAttachedToWindow) root.AttachAsWindowRoot(true, root.windowWidth, root.windowHeight); });
        }
        public virtual void InvalidateDrawable(Drawable drawable) => Invalidate();
        protected virtual bool VerifyDrawable(Drawable who) => who == background;
        public virtual void RefreshDrawableState() => DrawableStateChanged();
        protected virtual void DrawableStateChanged() { }
        public bool Post(Action action) => new Android.OS.Handler().Post(action);
        public bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler().PostDelayed(action, delayMillis);
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        /// <summary>The host calls this when the view gains or loses focus.</summary>
        public void DispatchFocus(bool hasFocus) { IsFocused = hasFocus; FocusChange?.Invoke(this, new FocusChangeEventArgs(true, hasFocus)); }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; } public bool Handled { get; set; } public bool HasFocus { get; } }
        /// <summary>
        /// Always succeeds, raises no FocusChange and leaves other views' focus as it is; Android
        /// refuses views that are not focusable or not visible and moves focus away from the view
        /// that held it.
        /// </summary>
        public virtual bool RequestFocus() { IsFocused = true; return true; }
        public virtual void ClearFocus() => IsFocused = false;
        /// <summary>
        /// Removing and re-adding the child detaches and reattaches it, raises ChildViewRemoved and
        /// ChildViewAdded and requests layout, where Android's bringChildToFront only reorders the
        /// child list.
        /// </summary>
        public void BringToFront() { if (Parent is ViewGroup g) { g.RemoveView(this); g.AddView(this); } }
        public virtual View FindViewById(int id) => id == Id && id != NoId ? this : FindChildById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        internal virtual View FindChildById(int id) => null;
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);
        // measuring and layout
        public static int GetDefaultSize(int size, int measureSpec) => MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? size : MeasureSpec.GetSize(measureSpec);
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) => SetMeasuredDimension(GetDefaultSize(MinimumWidth, widthMeasureSpec), GetDefaultSize(MinimumHeight, heightMeasureSpec));
        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
        public virtual void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom; int ow = Width, oh = Height;
            Left = l; Top = t; Right = r; Bottom = b;
            if (changed && (ow != Width || oh != Height)) OnSizeChanged(Width, Height, ow, oh);
            OnLayout(changed, l, t, r, b);
            LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b));
        }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnFinishInflate() { }
        /// <summary>The inflater calls this once the view's children from the layout file are added.</summary>
        public void FinishInflate() => OnFinishInflate();
        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnVisibilityChanged(View changedView, ViewStates visibility) { }
        protected virtual void OnWindowVisibilityChanged(ViewStates visibility) { }
        internal virtual void DispatchAttached(bool attached) { if (IsAttachedToWindow == attached) return; IsAttachedToWindow = attached; if (attached) { OnAttachedToWindow(); OnWindowVisibilityChanged(ViewStates.Visible); } else { OnWindowVisibilityChanged(ViewStates.Gone); OnDetachedFromWindow(); } }
        // drawing
        public virtual void Draw(Canvas canvas) { background?.Draw(canvas); OnDraw(canvas); DispatchDraw(canvas); }
        protected virtual void OnDraw(Canvas canvas) { }
        protected virtual void DispatchDraw(Canvas canvas) { }
        // touch and click
        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;
        IOnClickListener clickListener; IOnTouchListener touchListener;
        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;
        public bool HasOnClickListeners => clickListener != null || Click != null;
        /// <summary>
        /// Does nothing for a disabled view, which Android's performClick does not check.
        /// </summary>
        public virtual bool PerformClick() { if (!Enabled) return false; bool handled = false; if (clickListener != null) { clickListener.OnClick(this); handled = true; } if (Click != null) { Click(this, EventArgs.Empty); handled = true; } return handled; }
        public virtual bool PerformLongClick() { var a = new LongClickEventArgs(true); LongClick?.Invoke(this, a); return LongClick != null && a.Handled; }
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && Enabled && touchListener.OnTouch(this, e)) return true;
            if (Touch != null && Enabled) { var a = new TouchEventArgs(true, e); Touch(this, a); if (a.Handled) return true; }
            return OnTouchEvent(e);
        }
        /// <summary>
        /// Clicks on any Up event, with no need for a prior Down, press state, long-press timing or
        /// touch-slop check as on Android; a disabled view reached by Up returns false here, while
        /// Android lets a disabled clickable view consume the touch.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) { if (e.Action == MotionEventActions.Up && (Clickable || HasOnClickListeners)) return PerformClick(); return Clickable; }
        public virtual bool IsScrollContainer { get; set; }
        // animation
        public void StartAnimation(Animations.Animation animation) { Animation = animation; animation?.Run(); }
        public void ClearAnimation() { Animation?.Cancel(); Animation = null; }
        public ViewPropertyAnimator Animate() => animator ??= new ViewPropertyAnimator(this);
        ViewPropertyAnimator animator;
        protected override void Dispose(bool disposing) { base.Dispose(disposing); }

        public interface IOnClickListener : IJavaObject { void OnClick(View v); }
        public interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; } public bool Handled { get; set; } public MotionEvent Event { get; } }
        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class LayoutChangeEventArgs : EventArgs { public LayoutChangeEventArgs(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; } public int Left { get; } public int Top { get; } public int Right { get; } public int Bottom { get; } }
        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
            public static MeasureSpecMode GetMode(int spec) => (MeasureSpecMode)(spec & unchecked((int)0xC0000000));
            public static int GetSize(int spec) => spec & 0x3FFFFFFF;
        }
    }
    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { } public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool ZOrderOnTop { get; private set; } public bool ZOrderMediaOverlay { get; private set; }
        public void SetZOrderOnTop(bool onTop) => ZOrderOnTop = onTop;
        public void SetZOrderMediaOverlay(bool isMediaOverlay) => ZOrderMediaOverlay = isMediaOverlay;
    }
    public interface IViewParent : IJavaObject { }

    public abstract class ViewGroup : View, IViewParent, IViewManager
    {
        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        readonly List<View> children = new List<View>();
        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);
        public virtual DescendantFocusability DescendantFocusability { get; set; }
        public override View FindFocus() { var f = base.FindFocus(); if (f != null) return f; foreach (var c in children) { f = c.FindFocus(); if (f != null) return f; } return null; }
        public bool ClipChildren { get; set; } = true;
        public bool ClipToPadding { get; set; } = true;
        public void SetClipChildren(bool clip) => ClipChildren = clip;
        public void SetClipToPadding(bool clip) => ClipToPadding = clip;
        public bool MotionEventSplittingEnabled { get; set; }
        public virtual void RequestDisallowInterceptTouchEvent(bool disallow) { }
        public virtual void AddView(View child) => AddView(child, -1);
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params; child.Parent = this;
            if (index < 0 || index > children.Count) children.Add(child); else children.Insert(index, child);
            if (IsAttachedToWindow) child.DispatchAttached(true);
            OnViewAdded(child); ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            RequestLayout();
        }
        public void UpdateViewLayout(View view, LayoutParams @params) => view.LayoutParameters = @params;
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public virtual void RemoveView(View view) { int i = children.IndexOf(view); if (i >= 0) RemoveViewAt(i); }
        public virtual void RemoveViewAt(int index)
        {
            var child = children[index]; children.RemoveAt(index); child.DispatchAttached(false); child.Parent = null;
            OnViewRemoved(child); ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, child));
        }
        public virtual void RemoveAllViews() { for (int i = children.Count - 1; i >= 0; i--) RemoveViewAt(i); }
        public void RemoveAllViewsInLayout() => RemoveAllViews();
        public void RemoveViewInLayout(View view) => RemoveView(view);
        public virtual void OnViewAdded(View child) { }
        public virtual void OnViewRemoved(View child) { }
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;
        internal override View FindChildById(int id) { foreach (var c in children) { var f = c.FindViewById(id); if (f != null) return f; } return null; }
        internal override void DispatchAttached(bool attached) { base.DispatchAttached(attached); foreach (var c in children.ToArray()) c.DispatchAttached(attached); }
        /// <summary>Places each child at the parent's padded origin: fixed sizes are kept, others fill the parent (no real measuring here).</summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int w = Math.Max(0, r - l - PaddingLeft - PaddingRight), h = Math.Max(0, b - t - PaddingTop - PaddingBottom);
            foreach (var c in children.ToArray())
            {
                var lp = c.LayoutParameters; var m = lp as MarginLayoutParams;
                int cw = lp != null && lp.Width >= 0 ? lp.Width : lp?.Width == LayoutParams.WrapContent && c.MeasuredWidth > 0 ? c.MeasuredWidth : w - (m?.LeftMargin ?? 0) - (m?.RightMargin ?? 0);
                int ch = lp != null && lp.Height >= 0 ? lp.Height : lp?.Height == LayoutParams.WrapContent && c.MeasuredHeight > 0 ? c.MeasuredHeight : h - (m?.TopMargin ?? 0) - (m?.BottomMargin ?? 0);
                int x = PaddingLeft + (m?.LeftMargin ?? 0), y = PaddingTop + (m?.TopMargin ?? 0);
                c.Layout(x, y, x + Math.Max(0, cw), y + Math.Max(0, ch));
            }
        }
        protected override void DispatchDraw(Canvas canvas) { foreach (var c in children.ToArray()) if (c.Visibility == ViewStates.Visible) DrawChild(canvas, c, 0); }
        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime) { child.Draw(canvas); return true; }
        /// <summary>
        /// Hit-tests each event on its own, newest child first, so a Move or Up that leaves the
        /// child that took the Down reaches another view; Android keeps a whole gesture with its
        /// touch target.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            if (OnInterceptTouchEvent(e)) return base.DispatchTouchEvent(e);
            for (int i = children.Count - 1; i >= 0; i--)
            {
                var c = children[i]; if (c.Visibility != ViewStates.Visible) continue;
                float x = e.GetX() - c.Left - c.TranslationX + ScrollX, y = e.GetY() - c.Top - c.TranslationY + ScrollY;
                if (x < 0 || y < 0 || x >= c.Width || y >= c.Height) continue;
                var ce = MotionEvent.Obtain(e); ce.SetLocation(x, y);
                if (c.DispatchTouchEvent(ce)) return true;
            }
            return base.DispatchTouchEvent(e);
        }
        public virtual bool OnInterceptTouchEvent(MotionEvent e) => false;
        public class ChildViewAddedEventArgs : EventArgs { public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }
        public class ChildViewRemovedEventArgs : EventArgs { public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; } public View Parent { get; } public View Child { get; } }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin); }
            public int LeftMargin { get; set; } public int TopMargin { get; set; } public int RightMargin { get; set; } public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }
    public interface IViewManager : IJavaObject { }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;
        /// <summary>The host calls this after laying out the tree.</summary>
        public void DispatchOnGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Property animations have no clock here: each value is set at once.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        internal ViewPropertyAnimator(View view) { this.view = view; }
        public ViewPropertyAnimator Alpha(float v) { view.Alpha = v; return this; }
        public ViewPropertyAnimator SetDuration(long d) => this;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        /// <summary>Builds a view for a layout id; the host (or a binding layer) installs it. Without one, an empty FrameLayout stands in.</summary>
        public static Func<Context, int, ViewGroup, View> Factory { get; set; }
        public LayoutInflater CloneInContext(Context context) => new LayoutInflater(context);
        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var v = Factory?.Invoke(Context, resource, root) ?? new Android.Widget.FrameLayout(Context) { InflatedLayout = resource };
            if (attachToRoot && root != null) { root.AddView(v); return root; }
            return v;
        }
    }
    public class Window : Java.Lang.Object
    {
        public Window() { DecorView = new Android.Widget.FrameLayout(Android.App.Application.Context); }
        public View DecorView { get; }
    }
}
