/*
 * An ImageView that loads a remote image with Picasso, asking the server for a copy sized to the
 * view's width, or to its height when ResizeBasedOnHeight is set. The load starts from the
 * ImagePath setter if the view already has a size, and from OnSizeChanged otherwise. The picasso
 * field is resolved from the Mvx container in Setup, which every constructor calls before the
 * ChildSetup hook.
 */
namespace IXTADOR.IxneLio.Android.Controls
{
	using System;
	using global::Android.Content;
	using global::Android.Graphics;
	using global::Android.Util;
	using global::Android.Widget;
	using Cirrious.CrossCore;
	using Square.Picasso;

	public class CloudinaryImage : ImageView
	{
		private const string baseUrl = "http://res.cloudinary.com/sample-account/image/upload";
		private const string baseVersion = "v1489753426";

		private const string upload = "/upload/";

		private Picasso picasso;

		private string imageUrl;

		private void Setup()
		{
			picasso = Mvx.Resolve<Picasso>();
			ChildSetup();
		}

		/// <summary>
		/// This is a subclass hook that runs inside the base constructor, after picasso is resolved
		/// but before any subclass constructor body runs.
		/// </summary>
		protected virtual void ChildSetup()
		{
		}

		protected CloudinaryImage(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Setup();
		}

		public CloudinaryImage(Context context) : base(context)
		{
			Setup();
		}

		public CloudinaryImage(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Setup();
		}

		public CloudinaryImage(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Setup();
		}

		private string imagePath;

		public string ImagePath
		{
			get { return imagePath; }
			set
			{
				imagePath = value;
				// Clearing imageUrl lets LoadImageUrl run again for the new path.
				imageUrl = null;
				// Before layout both sizes are 0, so the load waits for OnSizeChanged.
				if (Width > 0 || Height > 0)
					LoadImageUrl(Width, Height);
			}
		}

		public bool ResizeBasedOnHeight { get; set; }

		/// <summary>
		/// Runs only once per image path, because imageUrl is cleared only when ImagePath is set.
		/// </summary>
		private void LoadImageUrl(int width, int height)
		{
			// When ImagePath is null, nothing is loaded and imageUrl stays null.
			if (imageUrl != null || ImagePath == null)
				return;

			var scale = this.ResizeBasedOnHeight ? height : width;

			var propertyType = this.ResizeBasedOnHeight ? "h" : "w";

			// With width 300 and ResizeBasedOnHeight false, "a/upload/b.jpg" becomes
			// "a/upload/w_300/b.jpg", and a bare "b.jpg" becomes baseUrl + "/w_300/" + baseVersion
			// + "/b.jpg". Replace rewrites every "/upload/" in the path.
			imageUrl = ImagePath.Contains(upload) ? ImagePath.Replace(upload, $"{upload}{propertyType}_{scale}/") : $"{baseUrl}/{propertyType}_{scale}/{baseVersion}/{ImagePath}";

			// Tagging the request with ImagePath groups it under that path in Picasso.
			picasso.Load(imageUrl).
					 Priority(Picasso.Priority.High).
					 Tag(ImagePath).
					 Into(this, LoadSuccess, LoadError);
		}

		private void LoadSuccess()
		{
		}

		private void LoadError()
		{
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			// Once imageUrl is set, later size changes do not reload the image.
			LoadImageUrl(w, h);
			base.OnSizeChanged(w, h, oldw, oldh);
		}

		/// <summary>
		/// Bounds follow the image's aspect ratio, and CenterInside scales the image down to fit
		/// without enlarging it.
		/// </summary>
		public override bool AdjustViewBounds => true;

		public override ScaleType GetScaleType()
		{
			return ScaleType.CenterInside;
		}
	}
}
