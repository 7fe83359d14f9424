/*
 * Fragment that shows the rating layout. Its share button draws the summary section into a bitmap,
 * converts the bitmap to bytes, gives them to a MyRatingViewModel and runs its ShareCommand. The
 * button handler is attached in OnViewCreated and detached in Dispose.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Views.Base;
using System;

using BitmapExtension = IXTADOR.IxneLio.Android.Common.BitmapExtension;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class RatingView : FragmentBase
    {
        Button shareButton;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.rating_view, null);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.shareButton = view.FindViewById<Button>(Resource.Id.shareButton);
            this.shareButton.Click += shareButton_Click;
        }

        void shareButton_Click(object sender, EventArgs e)
        {
            this.CaptureImage(this.View);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.shareButton != null)
            {
                this.shareButton.Click -= this.shareButton_Click;
            }

            base.Dispose(disposing);
        }

        public Bitmap ScreenShot(View view)
        {
            // The bitmap matches the view's current pixel size at 4 bytes per pixel, so a 1080×600
            // view takes 2,592,000 bytes. A view not yet laid out has zero size, and Android's
            // CreateBitmap rejects that.
            var bitmap = Bitmap.CreateBitmap(view.Width, view.Height, Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            // Draw renders the view into the bitmap's canvas instead of onto the screen.
            view.Draw(canvas);

            return bitmap;
        }

        private void CaptureImage(View view)
        {
            view.Invalidate();

            Bitmap bitmap;
            // The using block disposes the managed wrapper returned by FindViewById once the
            // screenshot is taken.
            using (var control = view.FindViewById<LinearLayout>(Resource.Id.summary))
            {
                control.Invalidate();
                bitmap = this.ScreenShot(control);
            }
            this.StoreImage(bitmap);
        }

        private void StoreImage(Bitmap image)
        {
            // If the view model is not a MyRatingViewModel, the bitmap is dropped and nothing is
            // shared.
            var viewModel = this.ViewModel as MyRatingViewModel;
            if (viewModel != null)
            {
                // The image is set before the command runs, so the command can read it.
                viewModel.CapturedImage = image.ToByteArray();
                viewModel.ShareCommand.Execute(null);
            }
        }
    }
}
