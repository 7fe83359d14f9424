/*
 * Draws a centred logo: a vertical LinearLayout, centred in the RelativeLayout, holds the logo
 * image with a white tagline below it, read from the shared resource handler. Every constructor
 * runs Init, so the children exist from construction however the view is created.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.Localization;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class ZenroLioLogo : RelativeLayout
	{

		/// <summary>
		/// Resolved from the MvvmCross container when the view is constructed, so IResourceHandler
		/// must be registered before any logo is created.
		/// </summary>
		readonly IResourceHandler ResourceHandler = Mvx.GetSingleton<IResourceHandler>();
		ImageView ImageView;
		TextView TextView;

		public ZenroLioLogo(Context context)
			: base(context)
		{
			Init();
		}

		public ZenroLioLogo(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Init();
		}

		public ZenroLioLogo(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
			Init();
		}

		public ZenroLioLogo(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs, defStyleAttr, defStyleRes)
		{
			Init();
		}

		protected ZenroLioLogo(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			Init();
		}

		void Init()
		{
			var relativeParams = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			relativeParams.AddRule(LayoutRules.CenterInParent);
			var linearLayout = new LinearLayout(Context) { LayoutParameters = relativeParams, Orientation = Orientation.Vertical };
			var linearParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) { Gravity = GravityFlags.CenterHorizontal };
			ImageView = new ImageView(Context) { LayoutParameters = linearParams };
			ImageView.SetImageResource(Resource.Drawable.WQLogoBlueGrad);
			// The tagline size comes from an integer resource and is passed as TextSize, which
			// Android reads in scaled pixels. The gap below the image is a dimension converted to
			// whole pixels.
			TextView = new TextView(Context) { LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) { Gravity = GravityFlags.CenterHorizontal, TopMargin = Resources.GetDimensionPixelSize(Resource.Dimension.LogoTextTopMargin) }, Text = ResourceHandler.GetString("PLCSponsorTagline"), TextSize = Resources.GetInteger(Resource.Integer.ProductPriceSize) };
			TextView.SetTextColor(Color.White);
			linearLayout.AddView(ImageView);
			linearLayout.AddView(TextView);
			AddView(linearLayout);
		}
	}
}
