/*
 * Captures the game summary for sharing. Each of the two service buttons draws the image wrapper
 * layout into a bitmap, stores it as a Base64 PNG in the view model's CapturedImage, and then
 * calls the view model's share command for that service. ShareView later decodes that same
 * CapturedImage string to preview and post it.
 */
using System.IO;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Java.Lang;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.ViewModels;
using Convert = System.Convert;
#region

using Android.Views;
using IXTADOR.IxneLio.Android.Views.Base;

#endregion

namespace IXTADOR.IxneLio.Android.Views {
	public class ShareGameView:FragmentBase<ShareGameViewModel> {
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			View bind = this.BindingInflate(Resource.Layout.share_game, null);
			Button button = bind.FindViewById<TintableButton>(Resource.Id.btnFacebook);
			button.Click += delegate {
				RenderImage(bind, ShareViewModel.ShareServiceType.Facebook);
			};
			Button button2 = bind.FindViewById<TintableButton>(Resource.Id.btnTwitter);
			button2.Click += delegate {
				RenderImage(bind, ShareViewModel.ShareServiceType.Twitter);
			};


			return bind;
		}

		public Bitmap screenShot(View view)
		{
			// The bitmap matches the view's current size, so the view must already be laid out; a
			// zero width or height makes CreateBitmap throw.
			Bitmap bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
			Canvas canvas = new Canvas(bitmap);
			view.Draw(canvas);

			return bitmap;
		}


		private void RenderImage(View view, ShareViewModel.ShareServiceType serviceType)
		{


			// A null or empty UserImage is replaced by a placeholder resource reference before the
			// capture and the share.
			if (StringExtensions.IsNullOrEmpty(this.ViewModel.UserImage))
				this.ViewModel.UserImage = "res:thumbnail_empty";

			Bitmap bitmap;
			using(LinearLayout lyoImageHolder = view.FindViewById<LinearLayout>(Resource.Id.layout_image_wrapper))
				bitmap = this.screenShot(lyoImageHolder);
			this.StoreImage(bitmap);



			var viewModel = this.ViewModel;
			if (viewModel == null)
				return;

			switch (serviceType) {
				case ShareViewModel.ShareServiceType.Facebook: viewModel.ShareOnFacebook(); break;
				case ShareViewModel.ShareServiceType.Twitter: viewModel.ShareOnTwitter(); break;
				// Any other service type falls back to Facebook.
				default: viewModel.ShareOnFacebook(); break;
			}
		}

		private void StoreImage(Bitmap image)
		{
			byte[] imageBytes;
			using(var stream = new MemoryStream()) {
				// PNG is lossless, so the quality argument 0 does not lower the image quality.
				image.Compress(Bitmap.CompressFormat.Png, 0, stream);
				imageBytes = stream.ToArray();
			}

			var viewModel = this.ViewModel;
			string capturedImage = Convert.ToBase64String(imageBytes);
			if (viewModel != null)
				viewModel.CapturedImage = capturedImage;
		}
	}
}
