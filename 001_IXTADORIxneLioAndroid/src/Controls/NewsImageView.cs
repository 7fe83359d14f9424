/*
 * An ImageView whose ImageUrl setter loads a remote picture through Picasso and scales it to the
 * screen width. The bitmap is first fetched synchronously on a background task to learn its size.
 * The actual load into the view is then posted to the UI thread, either unscaled or resized and
 * center-cropped.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Extensions;
using Square.Picasso;
using System;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Android.Controls {

    public class NewsImageView : ImageView {
        private string _imageUrl;

        public string ImageUrl {
            get => _imageUrl;
            set {
                // Null or empty values are ignored and the previous URL is kept; otherwise
                // _imageUrl is set at once, before the background load finishes.
                if (!value.IsNullOrEmpty()) {
                    var imageUrl = global::Android.Net.Uri.Parse(value);
                    Task.Factory.StartNew(() =>
                    {
                        var bitmap = Mvx.Resolve<Picasso>().Load(imageUrl).Get();
                        //double size calculation to take DP into account
                        //height/width to make it good for tablets too. Landscape is width based
                        //       but portrait is also still width based. (because the layout_width is WRAP)
                        float dpWidth = bitmap.Width / this.Resources.DisplayMetrics.Density;
                        float dpheight = bitmap.Height / this.Resources.DisplayMetrics.Density;
                        //better screensize calc. with context
                        int screenWidthPixels = Application.Context.Resources.DisplayMetrics.WidthPixels;
                        // Density cancels out of the height. A 600x400 bitmap at density 2 is
                        // 300x200 dp, and a 1080-pixel screen gives a factor of 3.6 and a height
                        // of 720, which keeps the bitmap's own aspect ratio.
                        double factor = (double)screenWidthPixels / dpWidth;
                        int screenHeightPixels = Convert.ToInt32(dpheight * factor);

                        ((Context as Activity)).RunOnUiThread(() =>
                        {
                            // The factor is below 1 when the dp width exceeds the screen's pixel
                            // width, and then the image is loaded at its own size.
                            if (factor < 1) {
                                Mvx.Resolve<Picasso>().Load(imageUrl).Into(this);
                            } else {
                                Mvx.Resolve<Picasso>()
                               .Load(imageUrl)
                               .Resize(screenWidthPixels, screenHeightPixels)
                               .CenterCrop()
                               .Into(this);
                            }
                        });
                    });
                    _imageUrl = value;
                }
            }
        }

        protected NewsImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public NewsImageView(Context context) : base(context) { }
        public NewsImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public NewsImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
    }
}
