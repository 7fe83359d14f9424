using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Net;
using Android.Animation;

namespace IXTADOR.IxneLio.Android.Common
{
	/// <summary>
	/// Class.
	/// </summary>
	public static class ViewExtenstions
    {
        /// <summary>
        /// Gets the adjusted size of the bitmap drawable.
        /// </summary>
        public static System.Drawing.Size GetAdjustedBitmapDrawableSize(this View view, int bitmapId)
        {
            // With bounds-only decoding no pixel memory is allocated; only the OutWidth, OutHeight
            // and density fields are filled in.
            using (var options = new BitmapFactory.Options ())
            {
                options.InJustDecodeBounds = true;
                BitmapFactory.DecodeResource(view.Resources, bitmapId, options);

                // This scales from the resource's density to the target density; a 100 px image at
                // density 160 with a target of 320 gives a ratio of 2 and so 200 px. If InDensity
                // is zero, the division gives infinity or NaN.
                double ratio = (double)options.InTargetDensity / options.InDensity;

                int height = (int)(options.OutHeight * ratio);
                int width = (int)(options.OutWidth * ratio);

                return new System.Drawing.Size(width, height);
            }
        }

        /// <summary>
        /// Starts the action view for the specified url.
        /// </summary>
        public static void StartActionView(this View view, string url)
        {
            // A null or empty url does nothing, so no intent is ever started with a blank address.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            view.Context.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
        }

        /// <summary>
        /// Starts the rallara trainer.
        /// </summary>
        public static void StartRallaraTrainer(this View view)
        {
            view.StartActionView("https://store-redirect.example");
        }

        /// <summary>
        /// Starts the tactics frenzy.
        /// </summary>
        public static void StartTacticsFrenzy(this View view)
        {
            view.StartActionView("https://store-redirect.example");
        }

        /// <summary>
        /// Captures the view.
        /// </summary>
        public static Bitmap CaptureView(this View view)
        {
            // The view must already be laid out, because a width or height of zero makes bitmap
            // creation fail.
            Bitmap bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);

            Canvas bitmapHolder = new Canvas(bitmap);
            view.Draw(bitmapHolder);

            return bitmap;
        }

		/// <summary>
		/// Alphas the pulsate.
		/// </summary>
		public static AnimatorSet AlphaPulsate(this View view)
        {
            var animation = new AnimatorSet();
            // This chains to the AnimationExtensions overload, which starts the pulse at once and
            // repeats it while the view is shown.
            animation.AlphaPulsate(view);
            return animation;
        }
    }
}
