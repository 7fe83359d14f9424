using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Graphics;

namespace IXTADOR.IxneLio.Android.Controls
{
	/// <summary>
	/// Image view that scales its image with a custom matrix and centres it horizontally.
	/// </summary>
	public class BottomCropImageView : ImageView
	{
		float mWidthPercent;
		float mHeightPercent;

		protected BottomCropImageView (System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			Setup ();
		}

		public BottomCropImageView (Context context) : base (context)
		{
			Setup ();
		}

		public BottomCropImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Setup ();
		}

		public BottomCropImageView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Setup ();
		}

		private void Setup ()
		{
			// The matrix scale type is required, otherwise the ImageMatrix set below would be
			// ignored.
			SetScaleType (ImageView.ScaleType.Matrix);
		}

		protected override bool SetFrame (int l, int t, int r, int b)
		{
			// The matrix is built from the current Width and Height before the new frame is
			// applied, and OnLayout builds it again after layout.
			RecomputeMatrix ();
			return base.SetFrame (l, t, r, b);
		}

		void RecomputeMatrix ()
		{
			// The intrinsic size of Drawable is read, so nothing is done until an image is set and
			// the view has height.
			if (Height > 0 && Drawable != null) {
				var matrix = new Matrix ();
				float scale;

				var viewWidth = Width - PaddingLeft - PaddingRight;
				var viewHeight = Height - PaddingTop - PaddingBottom;

				var drawableWidth = Drawable.IntrinsicWidth;
				var drawableHeight = Drawable.IntrinsicHeight;

				// Scales to fill the view. For a 200 x 100 image in a 100 x 100 view, 200*100 >
				// 100*100, so the height decides and the scale is 1.
				if (drawableWidth * viewHeight > drawableHeight * viewWidth) {
					scale = (float)viewHeight / (float)drawableHeight;
				} else {
					scale = (float)viewWidth / (float)drawableWidth;
				}

				matrix.SetScale (scale, scale);

				// This is the scaled image width: when the height decides it is taken from the view
				// height, otherwise it equals the view width. In the example it gives 200, so
				// translateX is (100-200)/2 = -50, which centres the image.
				var targetWidth = drawableWidth * viewHeight > drawableHeight * viewWidth
					? drawableWidth * viewHeight / drawableHeight
					: viewWidth;
				var translateX = ((viewWidth - targetWidth) / 2);

				// Uses integer division, so an odd difference in width is rounded toward zero.
				matrix.PostTranslate (translateX, 0);

				ImageMatrix = matrix;
			}
		}

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout (changed, left, top, right, bottom);
			RecomputeMatrix ();
		}
	}
}
