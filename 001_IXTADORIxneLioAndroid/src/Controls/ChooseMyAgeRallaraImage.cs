/*
 * Loads an image resource into a full-width ImageView through the Picasso instance resolved from
 * Mvx. The height comes from the aspect ratio of the onethirdquarter drawable, not from the loaded
 * image. Only the first positive assignment to ImageResource triggers a load.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Support.V4.Graphics.Drawable;
using Android.Util;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.MvvmCross;
using IXTADOR.IxneLio.Android.Common;
using Square.Picasso;
using System;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class ChooseMyAgeRallaraImage : ImageView
	{
		int _imageResource;

		public int ImageResource
		{
			get { return _imageResource; }
			set
			{
				// Values of zero or below are ignored. Once a drawable is present, later
				// assignments are also ignored and leave _imageResource unchanged.
				if (value > 0 && this.Drawable == null)
				{
					var adjustedDrawableSize = this.GetAdjustedBitmapDrawableSize(Resource.Drawable.onethirdquarter);

					// Scales the reference drawable to screen width. For example, a width of 1080
					// with a 400x300 size gives 1080*300/400 = 810 pixels. Integer division
					// truncates.
					int height = Application.Context.Resources.DisplayMetrics.WidthPixels * adjustedDrawableSize.Height / adjustedDrawableSize.Width;
					var picasso = Mvx.Resolve<Picasso>();
					picasso.Load(value)
						.CenterCrop()
						.Resize(Context.Resources.DisplayMetrics.WidthPixels, height)
						.Into(this);
					_imageResource = value;
					GC.Collect();
				}
			}
		}

		protected ChooseMyAgeRallaraImage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ChooseMyAgeRallaraImage(Context context) : base(context)
		{
		}

		public ChooseMyAgeRallaraImage(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public ChooseMyAgeRallaraImage(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}
	}
}
