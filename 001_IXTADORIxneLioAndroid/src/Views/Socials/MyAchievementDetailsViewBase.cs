/*
 * Achievement detail view that adds sharing. The main button claims the reward when the
 * achievement is a reward and shares otherwise, while the banner button always shares. Sharing
 * captures the share_view layout as a bitmap, stores its bytes on the view model and runs
 * ShareCommand.
 */
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using System;
using IXTADOR.IxneLio.Android.Controls;
using IXTADOR.IxneLio.Shared.UI.Views;

namespace IXTADOR.IxneLio.Android.Views.Socials
{
    public class MyAchievementDetailsViewBase : AchievementDetailsViewBase
    {

        private Button shareButton;
        private View bannerShareButton;
        private View contentView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            contentView = this.BindingInflate(Resource.Layout.achievementsdetailview, null);

            return contentView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            AchievementDetailsViewModelBase vm = ViewModel as AchievementDetailsViewModelBase;

            shareButton = view.FindViewById<Button>(Resource.Id.share_button);
            bannerShareButton =  view.FindViewById<View>(Resource.Id.orientation_share_button);

            // The handler is chosen once, when the view is created. A null view model or
            // achievement falls through to sharing.
            if (vm?.Achievement?.IsReward() == true)
            {
                shareButton.Click += ClaimRewardClick;
            }
            else
            {
                shareButton.Click += ShareButtonClick;
            }


            bannerShareButton.Click += ShareButtonClick;

            EnsureUI();
        }

        void ClaimRewardClick(object sender, EventArgs e)
        {
            // Opens the achievement's RewardUrl through StartActionView on the fragment's view.
            this.View.StartActionView((ViewModel as AchievementDetailsViewModelBase)?.Achievement?.RewardUrl);
        }

        void ShareButtonClick(object sender, EventArgs e)
        {
            CaptureImage(View);
        }

        protected override void Dispose(bool disposing)
        {

            if (shareButton != null)
                shareButton.Click -= ShareButtonClick;

            base.Dispose(disposing);
        }

        void CaptureImage(View view)
        {
            Bitmap image;
            // The using disposes the layout wrapper right after capture. The bitmap outlives it
            // and is passed on.
            using (var mainView = view.FindViewById<LinearLayout>(Resource.Id.share_view))
                image = mainView?.CaptureView();
            StoreImage(image);
        }

        void StoreImage(Bitmap image)
        {
            // Stores the image bytes on the view model before running ShareCommand with a null
            // parameter. Nothing happens when ViewModel is not an AchievementDetailsViewModelBase.
            if (ViewModel is AchievementDetailsViewModelBase vm)
            {
                vm.CapturedImage = image.ToByteArray();

                vm.ShareCommand.Execute(null);
            }
        }
    }
}
