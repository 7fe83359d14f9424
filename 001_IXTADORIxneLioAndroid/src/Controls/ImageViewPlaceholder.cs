/*
 * An ImageView that shows the icon drawable only when built by the two-argument XML constructor;
 * the other constructors leave it empty until an image is set.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace IXTADOR.IxneLio.Android.Controls {
    public class ImageViewPlaceholder : ImageView {

        public ImageViewPlaceholder(Context context) : base(context) { }

        public ImageViewPlaceholder(Context context, IAttributeSet attrs) : base(context, attrs) {
            SetImageResource(Resource.Drawable.icon);
        }

        public ImageViewPlaceholder(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) {
        }
    }
}
