/*
 * Draws an image through an optional mask and then an optional border, on a plain ImageView whose
 * picture is loaded from a URL by Picasso. Setting ImageUrl cancels the load still pending for
 * this view. It then starts a low-priority load of the new URL, or shows the dialog_avatar
 * resource when the URL is null or empty. SetFrame sizes the mask and border to the view, and
 * OnDraw composes image, mask and border in an offscreen bitmap before drawing it.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Graphics.Drawables;
using Android.OS;
using IXTADOR.IxneLio.Shared.Extensions;
using Android.Widget;
using Square.Picasso;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class BezelWebImageView : ImageView
	{
		string imageUrl;
		/// <summary>
		/// This Picasso instance is resolved from the MvvmCross container in each constructor that
		/// runs.
		/// </summary>
		Picasso picasso;

		public string ImageUrl {
			get 
			{
				return this.imageUrl;
			}
			set {
				// Cancelling first stops an earlier download from landing in this view after the
				// URL has changed.
				if (!this.imageUrl.IsNullOrEmpty ()) {
					this.picasso.CancelRequest (this);
				}
				this.imageUrl = value;
				if (!this.imageUrl.IsNullOrEmpty()) {
					// The "ListImages" tag groups these requests, so Picasso can pause, resume or
					// cancel them together.
					this.picasso.Load(imageUrl)
						.Priority(Picasso.Priority.Low)
						.Tag("ListImages")
						.Into(this);
				} else {
					SetImageResource(Resource.Drawable.dialog_avatar);
				}
			}
		}
		private Paint mBlackPaint;
		private Paint mMaskedPaint;
		private Rect mBounds;
		private RectF mBoundsF;
		private Drawable mBorderDrawable;
		private Drawable mMaskDrawable;

		private ColorMatrixColorFilter mDesaturateColorFilter;
		private bool mDesaturateOnPress;

		private bool mCacheValid;
		/// <summary>
		/// This is the offscreen bitmap and the size it was created for. It starts as 1x1 so OnDraw
		/// always has one to recycle.
		/// </summary>
		private Bitmap mCacheBitmap;
		private int mCachedWidth;
		private int mCachedHeight;

		public BezelWebImageView(Context context) : this(context, null)
		{
			this.picasso = Mvx.Resolve<Picasso> ();
		}

		public BezelWebImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
		{
			this.picasso = Mvx.Resolve<Picasso> ();
		}

		public BezelWebImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
		{
			this.picasso = Mvx.Resolve<Picasso> ();
			// The mask is read from index 0 of the BezelImageView styleable and the border from
			// index 1. Each is given this view as callback so it can ask for a redraw.
			var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.BezelImageView, defStyle, 0);
			mMaskDrawable = a.GetDrawable(0);
			if (mMaskDrawable != null)
			{
				mMaskDrawable.SetCallback(this);
			}
			mBorderDrawable = a.GetDrawable(1);
			if (mBorderDrawable != null)
			{
				mBorderDrawable.SetCallback(this);
			}
			a.Recycle();
			mBlackPaint = new Paint();
			mMaskedPaint = new Paint();
			// SrcAtop draws the image only where the mask already put pixels, which gives the
			// masked shape.
			mMaskedPaint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcAtop));
			mCacheBitmap = Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
			if (mDesaturateOnPress)
			{
				var cm = new ColorMatrix();
				cm.SetSaturation(0f);
				mDesaturateColorFilter = new ColorMatrixColorFilter(cm);
			}
		}

		protected override bool SetFrame(int l, int t, int r, int b)
		{
			var changed = base.SetFrame(l, t, r, b);
			// The bounds are rebased to the view's origin; for example, a frame of l=10, t=20,
			// r=130, b=100 gives (0, 0, 120, 80).
			this.mBounds = new Rect(0, 0, r - l, b - t);
			this.mBoundsF = new RectF(this.mBounds);
			if (mBorderDrawable != null)
			{
				mBorderDrawable.Bounds = this.mBounds;
			}
			if (mMaskDrawable != null)
			{
				mMaskDrawable.Bounds = this.mBounds;
			}

			if (changed)
			{
				this.mCacheValid = false;
			}

			return changed;
		}

		protected override void OnDraw(Canvas canvas)
		{
			// mBounds is null before the first SetFrame, and a bitmap can't have a zero side, so
			// nothing is drawn then.
			if (this.mBounds == null)
			{
				return;
			}

			var width = this.mBounds.Width();
			var height = this.mBounds.Height();

			if (width == 0 || height == 0)
			{
				return;
			}

			if (!this.mCacheValid || width != this.mCachedWidth || height != this.mCachedHeight)
			{
				// If the size is unchanged, the bitmap is cleared to transparent and reused;
				// otherwise it is recycled and recreated. The first draw always recreates it
				// because mCachedWidth starts at 0.
				if (width == this.mCachedWidth && height == this.mCachedHeight)
				{
					mCacheBitmap.EraseColor(0);
				}
				else
				{
					mCacheBitmap.Recycle();
					mCacheBitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
					mCachedWidth = width;
					mCachedHeight = height;
				}
				var localCanvas = new Canvas(mCacheBitmap);
				if (mMaskDrawable != null)
				{
					// The order matters: the mask goes down first, then the image is drawn in a
					// SrcAtop layer that RestoreToCount merges onto it. Only after that is the
					// border drawn over the result.
					var layer = localCanvas.Save();
					mMaskDrawable.Draw(localCanvas);
					mMaskedPaint.SetColorFilter(mDesaturateOnPress ? mDesaturateColorFilter : null);
					localCanvas.SafeSaveLayer(this.mBoundsF, this.mMaskedPaint);
					base.OnDraw(localCanvas);
					localCanvas.RestoreToCount(layer);
				}
				else if (mDesaturateOnPress)
				{
					var layer = localCanvas.Save();
					localCanvas.DrawRect(0f, 0f, mCachedWidth, mCachedHeight, mBlackPaint);
					mMaskedPaint.SetColorFilter(mDesaturateColorFilter);
					localCanvas.SafeSaveLayer(this.mBoundsF, this.mMaskedPaint);
					base.OnDraw(localCanvas);
					localCanvas.RestoreToCount(layer);
				}
				else
				{
					base.OnDraw(localCanvas);
				}
				if (mBorderDrawable != null)
				{
					mBorderDrawable.Draw(localCanvas);
				}
			}
			// The composed bitmap is copied at the bounds' origin, which is always (0, 0).
			canvas.DrawBitmap(mCacheBitmap, this.mBounds.Left, this.mBounds.Top, null);
		}

		protected new void drawableStateChanged()
		{
			base.DrawableStateChanged();

			if (mBorderDrawable != null && mBorderDrawable.IsStateful)
			{
				mBorderDrawable.SetState(GetDrawableState());
			}

			if (mMaskDrawable != null && mMaskDrawable.IsStateful)
			{
				mMaskDrawable.SetState(GetDrawableState());
			}
		}

		public void invalidateDrawable(Drawable who)
		{
			if (who == mBorderDrawable || who == mMaskDrawable)
			{
				this.Invalidate();
			}
			else
			{
				base.InvalidateDrawable(who);
			}
		}

		/// <summary>
		/// Accepting the mask and border here lets their invalidation callbacks reach this view.
		/// </summary>
		protected override bool VerifyDrawable(Drawable who)
		{
			return who == mBorderDrawable || who == mMaskDrawable || base.VerifyDrawable(who);
		}
	}
}
