/*
 * Returns a Bitmap of the activity's whole decor root view, built from its drawing cache, or null
 * when the activity, its window or the root view is missing.
 */
using Android.App;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android
{
    public static class ActivityExtensions
    {
        public static Bitmap CaptureRootView(this Activity activity)
        {
            var view = activity?.Window?.DecorView?.RootView;
            if (view != null)
            {
                view.DrawingCacheEnabled = true;
                var bitmap = Bitmap.CreateBitmap(view.DrawingCache);
                view.DrawingCacheEnabled = false;
                return bitmap;
            }

            return null;
        }
    }
}
