/*
 * Clears every WebView cookie through the Android Webkit cookie manager. The obsolete API warning
 * is suppressed around those calls.
 */
using Android.Webkit;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Services.WebView;

namespace IXTADOR.IxneLio.Android.Services.WebView
{
    /// <summary>
    /// This class shares its name with Android.Webkit.CookieManager, so the platform class must be
    /// written with global:: below.
    /// </summary>
    public class CookieManager : ICookieManager
    {
        private readonly IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity;

        public CookieManager(IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity)
        {
            this.mvxAndroidCurrentTopActivity = mvxAndroidCurrentTopActivity;
        }
        
        public void RemoveAllCookies()
        {
#pragma warning disable 618
            // The sync manager is created for the top activity before cookies are removed. Older
            // Android versions require it to exist before CookieManager is used.
            var sessionCookies = CookieSyncManager.CreateInstance(mvxAndroidCurrentTopActivity.Activity);
            global::Android.Webkit.CookieManager.Instance.RemoveAllCookie();
#pragma warning restore 618
        }
    }
}
