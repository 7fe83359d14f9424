/*
 * Builds a horizontal product banner and rebuilds its children each time the view's size changes:
 * an image sized to the height, then a text column with the product name and a price. Nothing is
 * built until Product has a DetailImage. The price may arrive before or after the layout exists.
 * The Price setter writes into an existing price text, while SetupLayout uses the stored price or,
 * when there is none, places a progress bar in the price overlay.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Business;
using Cirrious.CrossCore.Platform;
using Cirrious.CrossCore;

using Android.Text;
using Android.Runtime;

namespace IXTADOR.IxneLio.Android.Controls
{
	public class ProductBannerView : LinearLayout
	{
		public LocalizedProduct Product { get; set; }
		ImageView ProductImage { get; set; }
		LinearLayout TextContainer { get; set; }

		string price;
		/// <summary>
		/// A non-null price set after layout is written into the price text, and the overlay is
		/// hidden. Before layout the value is only stored for SetupLayout to use. Assigning null
		/// leaves the views unchanged.
		/// </summary>
		public string Price
		{ 
			get { return price; } 
			set
			{
				price = value;
				if (price != null)
				{
					var priceOverlay = PriceOverlay;
					if (priceOverlay != null)
					{
						var priceView = PriceView;
						if (priceView != null)
						{
							priceView.Text = price;
							priceOverlay.Visibility = ViewStates.Gone;
						}
					}
				}
			}
		}



		protected ProductBannerView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			Setup();
		}
		public ProductBannerView(Context context)
			: base(context)
		{
			Setup();
		}

		public ProductBannerView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Setup();
		}

		public ProductBannerView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			Setup();
		}

		void Setup()
		{
			Orientation = Orientation.Horizontal;
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);
			if(changed)
			{
				ProductImage?.RequestLayout();
			}
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			SetupLayout(w, h);
			base.OnSizeChanged(w, h, oldw, oldh);
		}

		/// <summary>
		/// Clears all children and rebuilds them for height h; w is not used. For example, h = 200
		/// with bottomMargin 10 gives an image 190 tall pushed down by 10, and bottomPadding 8
		/// gives a text column 184 tall.
		/// </summary>
		void SetupLayout(int w, int h)
		{
			var detailImage = Product?.DetailImage;
			if (detailImage != null)
			{
				int sidePadding = (int)Resources.GetDimension(Resource.Dimension.TextContainerSidePadding);
				int bottomPadding = (int)Resources.GetDimension(Resource.Dimension.TextContainerBottomPadding);
				int logoTextTop = (int)Resources.GetDimension(Resource.Dimension.productBannerLogoTextTop);
				int bottomMargin = (int)Resources.GetDimension(Resource.Dimension.TextContainerBottomMargin);

				RemoveAllViews();

				ProductImage = new CloudinaryImage(Context)
					{
						ImagePath = detailImage,
						ResizeBasedOnHeight = true,
						LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, h - bottomMargin)
						{
							TopMargin = bottomMargin,
						}
					};
				AddView(ProductImage);

				TextContainer = new LinearLayout(Context)
					{
						Orientation = Orientation.Vertical,
						LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, h - (bottomPadding * 2))
						{
							LeftMargin = sidePadding,
							TopMargin = bottomPadding + logoTextTop,
							RightMargin = sidePadding
						}
					};

				View.Inflate(Context, Resource.Layout.ProductBannerText, TextContainer);
				View.Inflate(Context, Resource.Layout.ProductBannerPrice, TextContainer);

				var productNameTextView = TextContainer.FindViewById<TextView>(Resource.Id.ProductText);
				
				productNameTextView.Text = Product.Name;
				productNameTextView.SetSingleLine(true);
				productNameTextView.Ellipsize = TextUtils.TruncateAt.End;

				// The price view is looked up only when a price is stored. Otherwise a progress
				// bar fills the overlay until the Price setter supplies the text.
				var priceView = price != null ? PriceView : null;
				if (priceView != null)
				{
					priceView.Text = price;
				}
				else
				{
					var priceOverlay = new BindableProgressBar(Context)
					{
						LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent),
						Clickable = false,
						ProgressBarEnabled = true,
					};

					PriceOverlay?.AddView(priceOverlay);
				}

				AddView(TextContainer);
			}
		}

		/// <summary>
		/// Both lookups return null until SetupLayout has created TextContainer.
		/// </summary>
		TextView PriceView => TextContainer?.FindViewById<TextView>(Resource.Id.PriceText);
		LinearLayout PriceOverlay => TextContainer?.FindViewById<LinearLayout>(Resource.Id.priceOverlay);
	}
}
