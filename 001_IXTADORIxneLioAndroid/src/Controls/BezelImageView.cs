/*
 * An MvvmCross image view that draws its image through an optional mask drawable and then an
 * optional border drawable, both read from the BezelImageView styled attributes. SetFrame keeps
 * the drawables' bounds at the view's size. OnDraw composes everything in an offscreen bitmap of
 * that size and then copies it onto the real canvas. The mask shapes the image because the image
 * is drawn in a layer that is blended onto the mask with SrcAtop.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Android.Graphics.Drawables;
using Android.OS;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class BezelImageView : MvxImageView
	{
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
		/// This is the offscreen bitmap and the size it was made for. It is a 1x1 bitmap from
		/// construction, so OnDraw always has one to recycle before creating one of the new size.
		/// </summary>
		private Bitmap mCacheBitmap;
		private int mCachedWidth;
		private int mCachedHeight;

		public BezelImageView(Context context) : this(context, null)
		{
		}

		public BezelImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
		{
		}

		public BezelImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
		{
			// Index 0 of the styleable is read as the mask and index 1 as the border. Setting this
			// view as their callback lets the drawables ask it to redraw.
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
			// SrcAtop keeps source pixels only where the destination already has alpha, which
			// limits the image to the mask's opaque area.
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
			// The bounds start at the view's own origin; for example, a frame of l=10, t=20,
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
			// mBounds is null until the first SetFrame, and a bitmap can't have a zero side, so
			// nothing is drawn in those cases.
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
				// otherwise it is freed and replaced. On the first draw mCachedWidth is 0, so the
				// replacing branch runs.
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
					// The mask is drawn first, then a layer with the SrcAtop paint receives the
					// image. RestoreToCount merges that layer onto the mask before the border goes
					// on top.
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
		/// Claiming the two drawables here lets the view accept their invalidation callbacks.
		/// </summary>
		protected override bool VerifyDrawable(Drawable who)
		{
			return who == mBorderDrawable || who == mMaskDrawable || base.VerifyDrawable(who);
		}
	}
}
