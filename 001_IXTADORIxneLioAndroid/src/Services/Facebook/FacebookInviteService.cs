/*
 * Shows Facebook's app-invite dialog from a registered support Fragment. RegisterView must be
 * called first: it stores the fragment and asks the SDK whether the dialog can be shown.
 * ShowAppInviteDialog then builds invite content from the fixed app link and preview image, but
 * only when that check passed and the SDK is initialized.
 */
using Android.Support.V4.App;
using IXTADOR.IxneLio.Shared;
using Xamarin.Facebook.Share.Model;
using Xamarin.Facebook.Share.Widget;

namespace IXTADOR.IxneLio.Android.Services.Facebook
{
    public class FacebookInviteService : IFacebookInviteService
    {
        /// <summary>
        /// This is false until RegisterView gets a Fragment and AppInviteDialog.CanShow returns
        /// true.
        /// </summary>
        public bool CanShow { get; private set; }

        private Fragment fragment;
        private const string cloudinaryUrl = "http://res.cloudinary.com/chess-trainer/image/upload/";
        private const string cloudinaryScale = "c_scale,h_628,w_1200/";
        private const string previewImageUrl = cloudinaryUrl + cloudinaryScale + "v1454673072/social/invite-001.jpg";
        private const string previewImageUrlAlternative = cloudinaryUrl + cloudinaryScale + "v1454673072/social/invite-003.jpg";
        
        private const string appLinkUrl = "https://fb.me/YOUR_APP_LINK_ID";
        private const string appId = "YOUR_FACEBOOK_APP_ID";
        private const string appName = "Chess Trainer";

        public void ShowAppInviteDialog()
        {
            // Any missing precondition makes this a silent no-op, with no error raised to the
            // caller.
            if (!CanShow || !FacebookSdkService.IsInitialized || fragment == null)
            {
                return;
            }

            var content = new AppInviteContent.Builder() //
                          .SetApplinkUrl(appLinkUrl) //
                          .SetPreviewImageUrl(previewImageUrl) //
                          .Build();

            AppInviteDialog.Show(fragment, content);
        }

        /// <summary>
        /// A view that is not a support Fragment clears the stored fragment. An exception from the
        /// SDK check is logged, and CanShow keeps its earlier value.
        /// </summary>
        public void RegisterView<T>(T view)
        {
            fragment = view as Fragment;
            if (fragment != null)
            {
                try
                {
                    CanShow = AppInviteDialog.CanShow();
                }
                catch (System.Exception ex)
                {
                    Log.LogException(ex);
                }
            }
        }
    }
}
