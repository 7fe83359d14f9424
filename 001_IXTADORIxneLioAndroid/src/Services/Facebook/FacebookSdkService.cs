/*
 * Exposes the Facebook SDK's initialized flag. InitializeSdk asks for deferred app-link data and
 * logs whatever comes back, which may be nothing.
 */
using Android.Content;
using IXTADOR.IxneLio.Shared;
using Xamarin.Facebook;
using Xamarin.Facebook.AppLinks;

namespace IXTADOR.IxneLio.Android.Services.Facebook
{
    public static class FacebookSdkService
    {
        public static bool IsInitialized => FacebookSdk.IsInitialized;

        public static void InitializeSdk(Context applicationContext)
        {
            // The fetch runs asynchronously. Its result arrives only through the completion
            // handler below.
            AppLinkData.FetchDeferredAppLinkData(applicationContext, new AppLinkDataCompletionHandler());
        }

        /// <summary>
        /// Called when [deferred application link data fetched].
        /// </summary>
        private class AppLinkDataCompletionHandler : Java.Lang.Object, AppLinkData.ICompletionHandler
        {
            /// <summary>
            /// The SDK passes null when there is no deferred link, and that is logged as "null".
            /// </summary>
            public void OnDeferredAppLinkDataFetched(AppLinkData appLinkData)
            {
                Log.Debug("Facebook Deeplink: {0}", appLinkData?.ToString() ?? "null");
            }
        }

    }
}
