// Stand-in for Android.Widget: text, image, layout, list and video widgets keep their state and raise their events; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum LayoutRules { AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14}
    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>The layout id this view was inflated for when no layout factory was installed.</summary>
        public int InflatedLayout { get; set; }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public GravityFlags Gravity { get; set; }
        }
    }
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Orientation, gravity and weights are stored only: layout comes from ViewGroup.OnLayout,
        /// which puts each child at the padded origin plus its margins instead of in a row or
        /// column as Android does.
        /// </summary>
        public Orientation Orientation { get; set; }
        GravityFlags gravity;
        public void SetGravity(GravityFlags g) => gravity = g;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { if (source is LayoutParams r) foreach (var kv in r.rules) rules[kv.Key] = kv.Value; }
            readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            /// <summary>
            /// Rules are kept but layout never reads them; children are placed as in
            /// ViewGroup.OnLayout, not against each other or the parent's edges as in Android.
            /// </summary>
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
        }
    }
    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { } public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Jumps rather than scrolls smoothly, and Right sets ScrollX to half of int.MaxValue
        /// instead of the content's end, with no clamping; it always returns true, where Android
        /// reports whether it moved.
        /// </summary>
        public bool FullScroll(Android.Views.FocusSearchDirection direction) { ScrollX = direction == Android.Views.FocusSearchDirection.Right ? int.MaxValue / 2 : 0; return true; }
        /// <summary>
        /// Moves at once with no animation, unlike Android.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        Java.Lang.ICharSequence text = new Java.Lang.String("");
        public virtual string Text { get => text.ToString(); set => TextFormatted = new Java.Lang.String(value ?? ""); }
        /// <summary>
        /// AfterTextChanged gets a null editable here, while Android passes the text that changed.
        /// Example: replacing "ab" with "xyz" reports start 0, 2 characters before and 3 after.
        /// </summary>
        public virtual Java.Lang.ICharSequence TextFormatted { get => text; set { var before = text.ToString(); text = value ?? new Java.Lang.String(""); OnTextChanged(text, 0, before.Length, text.Length()); TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text, 0, before.Length, text.Length())); AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs(null)); } }
        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(Java.Lang.ICharSequence value, BufferType type) => TextFormatted = value;
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;
        IOnEditorActionListener editorListener;
        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorListener = l;
        public interface IOnEditorActionListener : IJavaObject { bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e); }
        /// <summary>
        /// Sets MinimumHeight and the layout height, creating WrapContent-wide parameters when
        /// there are none; Android's setHeight fixes minimum and maximum height and leaves layout
        /// parameters alone.
        /// </summary>
        public void SetHeight(int pixels) { MinimumHeight = pixels; LayoutParameters ??= new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, pixels); LayoutParameters.Height = pixels; }
        /// <summary>The host calls this when the keyboard's action key is pressed.</summary>
        public bool OnEditorAction(Android.Views.InputMethods.ImeAction action) { if (editorListener != null && editorListener.OnEditorAction(this, action, null)) return true; var a = new EditorActionEventArgs(false, action, null); EditorAction?.Invoke(this, a); return a.Handled; }
        public virtual float TextSize { get; set; } = 14f;
        public string Hint { get; set; }
        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;
        public PaintFlags PaintFlags { get => Paint.Flags; set => Paint.Flags = value; }
        public Android.Text.TextPaint Paint { get; } = new Android.Text.TextPaint();
        public int TotalPaddingLeft => PaddingLeft; public int TotalPaddingTop => PaddingTop;
        public Typeface Typeface { get; set; } = Typeface.Default;
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
        public Color CurrentTextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) => CurrentTextColor = color;
        public int MaxLines { get; private set; } = int.MaxValue;
        /// <summary>
        /// Approximates 1.2 times the text size, truncated, instead of using Android's font
        /// metrics: size 14 gives 16.
        /// </summary>
        public int LineHeight => (int)(TextSize * 1.2f);
        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
        public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        /// <summary>A touch goes to the movement method first (as link taps do on a device).</summary>
        public override bool OnTouchEvent(MotionEvent e) => MovementMethod is Android.Text.Method.BaseMovementMethod m && TextFormatted is Android.Text.ISpannable s && m.OnTouchEvent(this, s, e) || base.OnTouchEvent(e);
        public new Android.Text.Layout Layout => new Android.Text.Layout(this);
        public Drawable[] GetCompoundDrawables() => compound;
        Drawable[] compound = new Drawable[4];
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => compound = new[] { left, top, right, bottom };
        public enum BufferType { Normal = 0, Spannable = 1}
        public class EditorActionEventArgs : EventArgs { public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; } public bool Handled { get; set; } public Android.Views.InputMethods.ImeAction ActionId { get; } public KeyEvent Event { get; } }
    }
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { } public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); } }
        bool isChecked;
        public override bool PerformClick() { Checked = !Checked; return base.PerformClick(); }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        ScaleType scaleType = ScaleType.FitCenter;
        public virtual ScaleType GetScaleType() => scaleType;
        public virtual void SetScaleType(ScaleType type) => scaleType = type;
        public virtual bool AdjustViewBounds { get; set; }
        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageResource = 0; if (drawable != null) drawable.SetCallback(this); Invalidate(); }
        public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));
        public virtual void SetImageResource(int resId) { SetImageDrawable(resId == 0 ? null : Resources.GetDrawable(resId)); ImageResource = resId; }
        public int ImageAlpha { get; set; } = 255;
        public virtual void SetAlpha(int alpha) => ImageAlpha = alpha;
        /// <summary>
        /// Ignored here; on Android the maximum width limits the view when AdjustViewBounds is set.
        /// </summary>
        public void SetMaxWidth(int w) { }
        protected virtual bool SetFrame(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; return true; }
        /// <summary>
        /// Replaces View.Layout, so image views never raise LayoutChange, while Android's notify
        /// their layout-change listeners like other views.
        /// </summary>
        public override void Layout(int l, int t, int r, int b) { int ow = Width, oh = Height; bool changed = SetFrame(l, t, r, b); if (ow != Width || oh != Height) OnSizeChanged(Width, Height, ow, oh); OnLayout(changed, l, t, r, b); }
        protected override bool VerifyDrawable(Drawable dr) => dr == Drawable || base.VerifyDrawable(dr);
        public enum ScaleType { Matrix = 0, FitCenter = 3, CenterInside = 7 }
    }
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public bool Indeterminate { get; set; }
        public virtual int Progress { get; set; }
        public virtual int Max { get; set; } = 100;
    }


    // adapters and lists
    public interface IAdapter : IJavaObject { int Count { get; } Java.Lang.Object GetItem(int position); long GetItemId(int position); View GetView(int position, View convertView, ViewGroup parent); }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }
    public interface IWrapperListAdapter : IListAdapter { }
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { } protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        public event EventHandler DataSetChanged;
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
        /// <summary>
        /// Raises the same event as NotifyDataSetChanged, so lists rebuild; Android reports
        /// invalidation to observers separately.
        /// </summary>
        public virtual void NotifyDataSetInvalidated() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }
    public class HeaderViewListAdapter : Java.Lang.Object, IWrapperListAdapter
    {
        readonly IList<ListView.FixedViewInfo> headers, footers;
        public HeaderViewListAdapter(IList<ListView.FixedViewInfo> headerViewInfos, IList<ListView.FixedViewInfo> footerViewInfos, IListAdapter adapter) { headers = headerViewInfos ?? new List<ListView.FixedViewInfo>(); footers = footerViewInfos ?? new List<ListView.FixedViewInfo>(); WrappedAdapter = adapter; }
        public IListAdapter WrappedAdapter { get; }
        public int HeadersCount => headers.Count;
        public virtual int Count => headers.Count + (WrappedAdapter?.Count ?? 0) + footers.Count;
        public virtual Java.Lang.Object GetItem(int position) { int a = position - headers.Count; return position < headers.Count ? headers[position].Data : a < (WrappedAdapter?.Count ?? 0) ? WrappedAdapter.GetItem(a) : footers[a - (WrappedAdapter?.Count ?? 0)].Data; }
        public virtual long GetItemId(int position) { int a = position - headers.Count; return a >= 0 && a < (WrappedAdapter?.Count ?? 0) ? WrappedAdapter.GetItemId(a) : -1; }
        public virtual View GetView(int position, View convertView, ViewGroup parent) { int a = position - headers.Count; return position < headers.Count ? headers[position].View : a < (WrappedAdapter?.Count ?? 0) ? WrappedAdapter.GetView(a, convertView, parent) : footers[a - (WrappedAdapter?.Count ?? 0)].View; }
    }
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public const int InvalidPosition = -1;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        /// <summary>The host calls this when a list item is tapped.</summary>
        public virtual bool PerformItemClick(View view, int position, long id) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id)); return ItemClick != null; }
        protected void RaiseItemSelected(View view, int position, long id) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        public int FirstVisiblePosition { get; protected set; }
        public int Count => RawAdapter?.Count ?? 0;
        public int SelectedItemPosition { get; protected set; } = InvalidPosition;
        /// <summary>
        /// Raises ItemSelected at once with no view and with the position as the id; Android
        /// reports the item's view and its adapter id.
        /// </summary>
        public virtual void SetSelection(int position) { SelectedItemPosition = position; RaiseItemSelected(null, position, position); }
        internal abstract IAdapter RawAdapter { get; }
        public class ItemClickEventArgs : EventArgs { public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
        public class ItemSelectedEventArgs : EventArgs { public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; } public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; } }
    }
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        IListAdapter adapter;
        public override IListAdapter Adapter { get => adapter; set { if (adapter is BaseAdapter o) o.DataSetChanged -= OnDataSetChanged; adapter = value; if (adapter is BaseAdapter n) n.DataSetChanged += OnDataSetChanged; RebuildItems(); } }
        void OnDataSetChanged(object sender, EventArgs e) => RebuildItems();
        /// <summary>Item views are built for every item (there is no screen to limit them), as the children of the list.</summary>
        protected virtual void RebuildItems()
        {
            var old = new List<View>(); for (int i = 0; i < ChildCount; i++) old.Add(GetChildAt(i));
            RemoveAllViews();
            if (adapter == null) return;
            // Each old child is offered back by index as the convert view whatever its view type;
            // Android's recycler matches convert views by GetItemViewType and builds only visible
            // rows.
            for (int i = 0; i < adapter.Count; i++) { var v = adapter.GetView(i, i < old.Count ? old[i] : null, this); if (v != null) { if (v.Parent is ViewGroup p) p.RemoveView(v); AddView(v); } }
        }
        public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;
        public Drawable Selector { get; set; }
        /// <summary>The host calls this when the list is scrolled.</summary>
        public void RaiseScrollStateChanged(ScrollState state) => ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(state));
        public class ScrollStateChangedEventArgs : EventArgs { public ScrollStateChangedEventArgs(ScrollState state) { ScrollState = state; } public ScrollState ScrollState { get; } }
    }
    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        readonly List<FixedViewInfo> headers = new List<FixedViewInfo>(), footers = new List<FixedViewInfo>();
        IListAdapter plain;
        public override IListAdapter Adapter { get => base.Adapter; set { plain = value; base.Adapter = headers.Count + footers.Count > 0 ? new HeaderViewListAdapter(headers, footers, value) : value; } }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        /// <summary>
        /// The y offset is ignored; only the first visible position and the selection are set.
        /// </summary>
        public void SetSelectionFromTop(int position, int y) { FirstVisiblePosition = position; SetSelection(position); }
        public class FixedViewInfo : Java.Lang.Object { public View View { get; set; } public Java.Lang.Object Data { get; set; } }
    }
    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>
        /// Columns and spacing are stored only; items are laid out as in ViewGroup.OnLayout, not in
        /// a grid.
        /// </summary>
        public int NumColumns { get; set; } = 1;
        public int VerticalSpacing { get; set; }
    }

    public class Spinner : AdapterView<IListAdapter>
    {
        public Spinner(Context context) : base(context) { } public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// A plain property: no item views are built and nothing is selected or reported, whereas
        /// Android's Spinner shows the first item and raises selection for it.
        /// </summary>
        public override IListAdapter Adapter { get; set; }
    }
    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { } public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Query { get; private set; } = "";
        public void SetQuery(string query, bool submit) { Query = query ?? ""; QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(true, Query)); if (submit) QueryTextSubmit?.Invoke(this, new QueryTextSubmitEventArgs(true, Query)); }
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;
        public class QueryTextChangeEventArgs : EventArgs { public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; } public bool Handled { get; set; } public string NewText { get; } }
        public class QueryTextSubmitEventArgs : EventArgs { public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; } public bool Handled { get; set; } public string Query { get; } }
    }
    public enum ToastLength { Short = 0, Long = 1 }
    public class Toast : Java.Lang.Object
    {
        /// <summary>The texts of the toasts shown, in order.</summary>
        public static List<string> Shown { get; } = new List<string>();
        public string Text { get; private set; }
        /// <summary>
        /// The context and duration are ignored.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text };
        /// <summary>
        /// Records the text in Shown under a lock rather than displaying it.
        /// </summary>
        public void Show() { lock (Shown) Shown.Add(Text); }
    }

    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context) { } public MediaController(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void SetAnchorView(View view) => Anchor = view;
        public View Anchor { get; private set; }
        public interface IMediaPlayerControl : IJavaObject { }
    }
    public class VideoView : SurfaceView, MediaController.IMediaPlayerControl
    {
        public VideoView(Context context) : base(context) { }
        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Android.Net.Uri VideoUri { get; private set; }
        /// <summary>Prepares after the call returns, on the UI thread, as a device does.</summary>
        public virtual void SetVideoURI(Android.Net.Uri uri) { VideoUri = uri; Post(() => Prepared?.Invoke(this, EventArgs.Empty)); }
        public virtual void SetMediaController(MediaController controller) => MediaController = controller;
        public MediaController MediaController { get; private set; }
        bool playing;
        public virtual bool IsPlaying => playing;
        /// <summary>
        /// Only sets the playing flag; nothing plays, and Completion comes only when the host calls
        /// Complete.
        /// </summary>
        public virtual void Start() => playing = true;
        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<Android.Media.MediaPlayer.ErrorEventArgs> Error;
        /// <summary>The host calls this to end playback.</summary>
        public void Complete() { playing = false; Completion?.Invoke(this, EventArgs.Empty); }
    }
}
