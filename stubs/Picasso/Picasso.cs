// Stand-in for the Picasso image loader (Square.Picasso): no download is made; a request hands its target a blank
// bitmap of the requested size and remembers which address each image view was given.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace Square.Picasso
{
    public interface ICallback : Android.Runtime.IJavaObject { void OnSuccess(); void OnError(); }
    public class Picasso : Java.Lang.Object
    {
        static Picasso singleton;
        public static Picasso With(Context context) => singleton ??= new Picasso(context);
        Picasso(Context context) { Context = context; }
        public Context Context { get; }
        /// <summary>The address last loaded into each image view.</summary>
        public static System.Runtime.CompilerServices.ConditionalWeakTable<ImageView, string> Loaded { get; } = new System.Runtime.CompilerServices.ConditionalWeakTable<ImageView, string>();
        readonly HashSet<object> paused = new HashSet<object>();
        public RequestCreator Load(string path) { if (path != null && path.Trim().Length == 0) throw new ArgumentException("Path must not be empty."); return new RequestCreator(this, path); }
        public RequestCreator Load(Android.Net.Uri uri) => new RequestCreator(this, uri?.ToString());
        public RequestCreator Load(int resourceId) => new RequestCreator(this, "resource:" + resourceId);
        /// <summary>
        /// This stub does nothing here, while Picasso cancels any pending request for the view.
        /// </summary>
        public void CancelRequest(ImageView view) { }
        public void PauseTag(Java.Lang.Object tag) => paused.Add(tag?.ToString());
        public void ResumeTag(Java.Lang.Object tag) => paused.Remove(tag?.ToString());
        public enum Priority { Low, High }
    }
    public class RequestCreator : Java.Lang.Object
    {
        readonly Picasso picasso; readonly string path; int width, height;
        internal RequestCreator(Picasso picasso, string path) { this.picasso = picasso; this.path = path; }
        public RequestCreator Resize(int targetWidth, int targetHeight) { width = targetWidth; height = targetHeight; return this; }
        /// <summary>
        /// CenterCrop, Priority and Tag are ignored here, while Picasso crops, orders and tags the
        /// request with them.
        /// </summary>
        public RequestCreator CenterCrop() => this;
        public RequestCreator Priority(Picasso.Priority priority) => this;
        public RequestCreator Tag(Java.Lang.Object tag) => this;
        Bitmap Make() => Bitmap.CreateBitmap(width > 0 ? width : BitmapFactory.DefaultSize, height > 0 ? height : BitmapFactory.DefaultSize, Bitmap.Config.Argb8888);
        /// <summary>
        /// Picasso throws when get() runs on the main thread; this stub makes no such check.
        /// </summary>
        public Bitmap Get() => path == null ? null : Make();
        public void Into(ImageView target) => Into(target, (ICallback)null);
        public void Into(ImageView target, Action onSuccess, Action onError) => Into(target, new ActionCallback(onSuccess, onError));
        class ActionCallback : Java.Lang.Object, ICallback { readonly Action s, e; public ActionCallback(Action s, Action e) { this.s = s; this.e = e; } public void OnSuccess() => s?.Invoke(); public void OnError() => e?.Invoke(); }
        public void Into(ImageView target, ICallback callback)
        {
            Picasso.Loaded.AddOrUpdate(target, path);
            // With no path this stub calls OnError, while Picasso cancels, shows any placeholder
            // and calls neither callback.
            if (path == null) { target.SetImageDrawable(null); callback?.OnError(); return; }
            target.SetImageBitmap(Make()); callback?.OnSuccess();
        }
    }
}
