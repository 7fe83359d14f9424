/*
 * Opens an offscreen layer on any API level. The two-argument SaveLayer exists only from Lollipop,
 * so earlier versions get explicit layer flags.
 */
using Android.Graphics;
using Android.OS;

namespace IXTADOR.IxneLio.Android.Controls
{
	public static class CanvasExtension
	{
		public static void SafeSaveLayer(this Canvas canvas, RectF bounds, Paint paint)
		{
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				canvas.SaveLayer(bounds, paint);
				return;
			}

			canvas.SaveLayer(bounds, paint, SaveFlags.HasAlphaLayer | SaveFlags.FullColorLayer);
		}
	}
}
