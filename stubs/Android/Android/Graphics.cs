// Stand-in for Android.Graphics and Android.Graphics.Drawables: plain data holders (bitmaps, paints, rectangles,
// colours, paths, drawables) that draw nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        public Color(int argb) { ToArgbValue = argb; }
        int ToArgbValue;
        public byte A { get => (byte)(ToArgbValue >> 24); set => ToArgbValue = (ToArgbValue & 0x00FFFFFF) | value << 24; }
        /// <summary>
        /// Only '#' forms are parsed here; Android also accepts colour names such as "red". Seven
        /// characters get an opaque alpha added, but other lengths, such as "#ABC", parse as
        /// 0x00000ABC where Android throws IllegalArgumentException.
        /// </summary>
        public static Color ParseColor(string s)
        {
            s = s.Trim(); if (!s.StartsWith("#")) throw new ArgumentException("Unknown color " + s);
            var v = Convert.ToUInt32(s.Substring(1), 16); if (s.Length == 7) v |= 0xFF000000;
            return new Color(unchecked((int)v));
        }
        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public bool Equals(Color other) => other.ToArgbValue == ToArgbValue;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => ToArgbValue;
        public override string ToString() => "#" + ToArgbValue.ToString("X8");
    }
    public class Rect : Java.Lang.Object
    {
        public Rect() { } public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public int Left { get; set; } public int Top { get; set; } public int Right { get; set; } public int Bottom { get; set; }
        public int Width() => Right - Left; public int Height() => Bottom - Top;
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public override bool Equals(object o) => o is Rect r && r.Left == Left && r.Top == Top && r.Right == Right && r.Bottom == Bottom;
        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
        public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
    }
    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); } public RectF(Rect r) { Set(r.Left, r.Top, r.Right, r.Bottom); }
        public float Left { get; set; } public float Top { get; set; } public float Right { get; set; } public float Bottom { get; set; }
        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }
    public class Matrix : Java.Lang.Object
    {
        public float[] Values { get; } = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        public Matrix() { }
        public void Reset() { Array.Copy(new float[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, Values, 9); }
        public void SetScale(float sx, float sy) { Reset(); Values[0] = sx; Values[4] = sy; }
        public bool PostTranslate(float dx, float dy) { Values[2] += dx; Values[5] += dy; return true; }
    }
    public class Path : Java.Lang.Object
    {
        public List<string> Commands { get; } = new List<string>();
        public void MoveTo(float x, float y) => Commands.Add($"M{x},{y}"); public void LineTo(float x, float y) => Commands.Add($"L{x},{y}");
    }
    [Flags] public enum PaintFlags { AntiAlias = 1, StrikeThruText = 16}
    public enum TypefaceStyle { Normal = 0}
    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        public PaintFlags Flags { get; set; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get => Color.A; set { var c = Color; c.A = (byte)value; Color = c; } }
        public float StrokeWidth { get; set; }
        public Cap StrokeCap { get; set; } = Cap.Butt;
        public float TextSize { get; set; } = 12f;
        public bool UnderlineText { get; set; }
        Style style = Style.Fill;
        public void SetStyle(Style s) => style = s;
        public ColorFilter ColorFilter { get; private set; }
        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;
        public Xfermode Xfermode { get; private set; }
        public Xfermode SetXfermode(Xfermode xfermode) => Xfermode = xfermode;
        /// <summary>
        /// Every character is counted as half the text size, so 10 characters at 12f measure 60.
        /// Android measures the real glyphs.
        /// </summary>
        public float MeasureText(string text, int start, int end) => (end - start) * TextSize * 0.5f;
        public void GetTextBounds(string text, int start, int end, Rect bounds) => bounds.Set(0, (int)-TextSize, (int)MeasureText(text, start, end), 0);
        public enum Style { Fill = 0, Stroke = 1}
        public enum Cap { Butt = 0, Round = 1}
    }
    public class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style) { Name = name; Style = style; }
        public string Name { get; } public TypefaceStyle Style { get; }
        public static Typeface Default { get; set; } = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static Typeface Serif { get; set; } = new Typeface("serif", TypefaceStyle.Normal);
        public static Typeface Monospace { get; set; } = new Typeface("monospace", TypefaceStyle.Normal);
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
    }
    public class Xfermode : Java.Lang.Object { }
    public class PorterDuffXfermode : Xfermode { public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; } public PorterDuff.Mode Mode { get; } }
    public class PorterDuff : Java.Lang.Object { public enum Mode { SrcAtop = 9} }
    public class ColorFilter : Java.Lang.Object { }
    public class ColorMatrix : Java.Lang.Object
    {
        public ColorMatrix() { }
        public void SetSaturation(float sat) { Saturation = sat; }
        public float Saturation { get; private set; } = 1f;
    }
    public class ColorMatrixColorFilter : ColorFilter { public ColorMatrixColorFilter(ColorMatrix matrix) { Matrix = matrix; } public ColorMatrix Matrix { get; } }
    [Flags] public enum SaveFlags { HasAlphaLayer = 4, FullColorLayer = 8}

    public class Bitmap : Java.Lang.Object
    {
        Bitmap(int width, int height, Config config) { Width = width; Height = height; BitmapConfig = config ?? Config.Argb8888; Pixels = new int[Math.Max(0, width) * Math.Max(0, height)]; }
        public int Width { get; } public int Height { get; }
        public int[] Pixels { get; }
        public int ResourceId { get; internal set; }
        public Config BitmapConfig { get; }
        public bool IsRecycled { get; private set; }
        /// <summary>
        /// Sizes of zero or below give an empty pixel array, since Math.Max clamps them to 0.
        /// Android throws IllegalArgumentException for these sizes.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config);
        /// <summary>
        /// Only the size and config are copied. The new bitmap's pixels are all 0 here, whereas
        /// Android's copy carries the source's pixels.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source) => new Bitmap(source.Width, source.Height, source.BitmapConfig);
        public void EraseColor(int c) { for (int i = 0; i < Pixels.Length; i++) Pixels[i] = c; }
        public void Recycle() => IsRecycled = true;
        /// <summary>Writes a PNG-sized placeholder (no image encoder here): the stream receives a header and the size.</summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream) { var b = System.Text.Encoding.ASCII.GetBytes($"BITMAP {Width}x{Height} {format}"); stream.Write(b, 0, b.Length); return true; }
        public sealed class Config : Java.Lang.Object
        {
            Config(string name) { Name = name; } public string Name { get; }
            public static Config Argb8888 { get; } = new Config("ARGB_8888");
            public override string ToString() => Name;
        }
        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat(string name) { Name = name; } public string Name { get; }
            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public override string ToString() => Name;
        }
    }
    public static class BitmapFactory
    {
        /// <summary>Size given to decoded resources (no image files are read here).</summary>
        public static int DefaultSize { get; set; } = 96;
        public static Bitmap DecodeResource(Resources res, int id) => DecodeResource(res, id, null);
        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            // Every resource decodes as a square of DefaultSize divided by InSampleSize. For
            // example, 96 / 4 = 24, and 0 counts as 1. A sample size of 3 gives 32 here, but
            // Android rounds it down to 2, giving 48. Android would also scale the output by the
            // target density over the resource density, which this code does not apply to the
            // size.
            int s = Math.Max(1, DefaultSize / Math.Max(1, opts?.InSampleSize ?? 1));
            if (opts != null)
            {
                opts.OutWidth = s; opts.OutHeight = s;
                // As on a device: the resource's density (the baseline bucket) and the screen's.
                if (opts.InDensity == 0) opts.InDensity = 160;
                if (opts.InTargetDensity == 0) opts.InTargetDensity = (int)(160 * (res?.DisplayMetrics?.Density ?? 1f));
                if (opts.InJustDecodeBounds) return null;
            }
            var b = Bitmap.CreateBitmap(s, s, opts?.InPreferredConfig); b.ResourceId = id; return b;
        }
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);
        /// <summary>
        /// The bytes are not read: any data with a positive length gives a DefaultSize square, and
        /// InJustDecodeBounds still returns a bitmap. Android returns null for undecodable data or
        /// for a bounds-only decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => data == null || length <= 0 ? null : Bitmap.CreateBitmap(DefaultSize, DefaultSize, opts?.InPreferredConfig);
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; } public int InSampleSize { get; set; } = 1; public Bitmap.Config InPreferredConfig { get; set; }
            public int InDensity { get; set; } public int InTargetDensity { get; set; }
            public int OutWidth { get; set; } public int OutHeight { get; set; }
        }
    }
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; private set; }
        public int Height => Bitmap?.Height ?? 0;
        public int SaveCount { get; private set; } = 1;
        /// <summary>Count of draw calls made on this canvas (nothing is drawn).</summary>
        public int DrawCount { get; private set; }
        void D() => DrawCount++;
        public int Save() => ++SaveCount;
        public int SaveLayer(RectF bounds, Paint paint, SaveFlags flags) => ++SaveCount;
        public int SaveLayer(RectF bounds, Paint paint) => ++SaveCount;
        /// <summary>
        /// A count below 1 is clamped to 1 here, whereas Android's RestoreToCount throws
        /// IllegalArgumentException.
        /// </summary>
        public void RestoreToCount(int count) => SaveCount = Math.Max(1, count);
        public void DrawColor(Color color) => D();
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) => D();
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) => D();
        public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) => D();
        public void DrawCircle(float cx, float cy, float radius, Paint paint) => D();
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) => D();
        public void DrawPath(Path path, Paint paint) => D();
        public void DrawRect(float l, float t, float r, float b, Paint paint) => D();
        public void DrawText(string text, float x, float y, Paint paint) => D();
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        Rect bounds = new Rect();
        public Rect Bounds { get => bounds; set => SetBounds(value.Left, value.Top, value.Right, value.Bottom); }
        public virtual void SetBounds(int left, int top, int right, int bottom) { var changed = bounds.Left != left || bounds.Top != top || bounds.Right != right || bounds.Bottom != bottom; bounds.Set(left, top, right, bottom); if (changed) OnBoundsChange(bounds); }
        protected virtual void OnBoundsChange(Rect bounds) { }
        public abstract void Draw(Canvas canvas);
        public abstract void SetAlpha(int alpha);
        public abstract void SetColorFilter(ColorFilter colorFilter);
        public abstract int Opacity { get; }
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        int[] state = new int[0];
        /// <summary>
        /// OnStateChange runs on every call here. Android calls it only when the new state set
        /// differs from the current one, and returns false otherwise.
        /// </summary>
        public virtual bool SetState(int[] stateSet) { state = stateSet ?? new int[0]; return OnStateChange(state); }
        protected virtual bool OnStateChange(int[] state) => false;
        public virtual bool IsStateful => false;
        public virtual Drawable Current => this;
        WeakReference<ICallback> callback;
        public void SetCallback(ICallback cb) => callback = cb == null ? null : new WeakReference<ICallback>(cb);
        public interface ICallback : Android.Runtime.IJavaObject { }
    }
    /// <summary>What Resources.GetDrawable hands back for a resource id when the host installs no factory.</summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; }
        public override void Draw(Canvas canvas) { }
        public override void SetAlpha(int alpha) { }
        public override void SetColorFilter(ColorFilter colorFilter) { }
        public override int Opacity => -3;
        public override int IntrinsicWidth => BitmapFactory.DefaultSize; public override int IntrinsicHeight => BitmapFactory.DefaultSize;
    }
    public class BitmapDrawable : Drawable
    {
        /// <summary>
        /// The Resources argument is ignored, so no density scaling takes place. The intrinsic size
        /// is the bitmap's own pixel size.
        /// </summary>
        public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; protected set; }
        public Paint Paint { get; } = new Paint();
        public override void Draw(Canvas canvas) { if (Bitmap != null) canvas.DrawBitmap(Bitmap, null, Bounds, Paint); }
        public override void SetAlpha(int alpha) => Paint.Alpha = alpha;
        public override void SetColorFilter(ColorFilter colorFilter) => Paint.SetColorFilter(colorFilter);
        public override int Opacity => -3;
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }
    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
        public override void Draw(Canvas canvas) => canvas.DrawColor(Color);
        public override void SetAlpha(int alpha) { var c = Color; c.A = (byte)alpha; Color = c; }
        public override void SetColorFilter(ColorFilter colorFilter) { }
        /// <summary>
        /// An alpha of 0 gives -3 (translucent) here. Android's ColorDrawable reports -2
        /// (transparent) for that case.
        /// </summary>
        public override int Opacity => Color.A == 255 ? -1 : -3;
    }
    public class DrawableContainer : Drawable
    {
        protected readonly List<Drawable> children = new List<Drawable>();
        public override Drawable Current => children.Count > 0 ? children[Math.Min(index, children.Count - 1)] : null;
        protected int index;
        public override void Draw(Canvas canvas) => Current?.Draw(canvas);
        public override void SetAlpha(int alpha) { foreach (var c in children) c.SetAlpha(alpha); }
        public override void SetColorFilter(ColorFilter colorFilter) { foreach (var c in children) c.SetColorFilter(colorFilter); }
        public override int Opacity => -3;
    }
    public class AnimationDrawable : DrawableContainer, IAnimatable
    {
        readonly List<int> durations = new List<int>();
        public bool IsRunning { get; private set; }
        public void Stop() => IsRunning = false;
    }
    public interface IAnimatable : Android.Runtime.IJavaObject { }
}

namespace Android.Content.Res
{
}
