// Stand-in for the Facebook SDK for Android (Xamarin.Facebook.*): no screen of its own is shown and no network is used. A login
// answers "cancelled" unless StandInAccessToken is set (then it succeeds with that token); the SDK is initialised when
// the app starts, as the SDK's own start-up provider does; app events and deferred app links do nothing; an invite shown
// is recorded and handed to the Facebook app (an intent for another app).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin.Facebook
{
    public class FacebookException : Java.Lang.RuntimeException { }
    public static class FacebookSdk
    {
        public static bool IsInitialized { get; } = true;
        public static string ApplicationId { get; set; }
    }
    public interface IFacebookCallback : Android.Runtime.IJavaObject { void OnCancel(); void OnError(FacebookException error); void OnSuccess(Java.Lang.Object result); }
    public interface ICallbackManager : Android.Runtime.IJavaObject { bool OnActivityResult(int requestCode, int resultCode, Intent data); }
    public static class CallbackManagerFactory { public static ICallbackManager Create() => new CallbackManagerStandIn(); }
    class CallbackManagerStandIn : Java.Lang.Object, ICallbackManager
    {
        public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false;
    }
    public class AccessToken : Java.Lang.Object
    {
        public AccessToken(string token, string applicationId, string userId) { Token = token; ApplicationId = applicationId; UserId = userId; }
        public string Token { get; } public string ApplicationId { get; } public string UserId { get; }
        public Java.Util.Date Expires { get; set; } = new Java.Util.Date(long.MaxValue / 2);
        public bool IsExpired => Expires.Time < Java.Lang.JavaSystem.CurrentTimeMillis();
        public static AccessToken CurrentAccessToken { get; set; }
    }
}

namespace Xamarin.Facebook.Login
{
    public class LoginResult : Java.Lang.Object
    {
        public LoginResult(Xamarin.Facebook.AccessToken accessToken) { AccessToken = accessToken; }
        public Xamarin.Facebook.AccessToken AccessToken { get; }
    }
    public class LoginManager : Java.Lang.Object
    {
        public static LoginManager Instance { get; } = new LoginManager();
        /// <summary>The token a login hands back; null (the default) makes every login answer "cancelled".</summary>
        public static string StandInAccessToken { get; set; }
        Xamarin.Facebook.IFacebookCallback callback;
        public void RegisterCallback(Xamarin.Facebook.ICallbackManager callbackManager, Xamarin.Facebook.IFacebookCallback callback) => this.callback = callback;
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions) => Answer();
        public void LogInWithReadPermissions(Android.Support.V4.App.Fragment fragment, ICollection<string> permissions) => Answer();
        void Answer()
        {
            if (StandInAccessToken == null) { callback?.OnCancel(); return; }
            var token = new Xamarin.Facebook.AccessToken(StandInAccessToken, Xamarin.Facebook.FacebookSdk.ApplicationId, "stand-in");
            Xamarin.Facebook.AccessToken.CurrentAccessToken = token;
            callback?.OnSuccess(new LoginResult(token));
        }
        public void LogOut() => Xamarin.Facebook.AccessToken.CurrentAccessToken = null;
    }
}

namespace Xamarin.Facebook.AppEvents
{
    public class AppEventsLogger : Java.Lang.Object
    {
        public static void ActivateApp(Context context) { }
        public static void DeactivateApp(Context context) { }
    }
}

namespace Xamarin.Facebook.AppLinks
{
    public class AppLinkData : Java.Lang.Object
    {
        /// <summary>No deferred link is ever found: the handler is called with null.</summary>
        public static void FetchDeferredAppLinkData(Context context, ICompletionHandler completionHandler) => completionHandler?.OnDeferredAppLinkDataFetched(null);
        public interface ICompletionHandler : Android.Runtime.IJavaObject { void OnDeferredAppLinkDataFetched(AppLinkData appLinkData); }
    }
}

namespace Xamarin.Facebook.Share.Model
{
    public sealed class AppInviteContent : Java.Lang.Object
    {
        public string ApplinkUrl { get; private set; } public string PreviewImageUrl { get; private set; }
        public class Builder : Java.Lang.Object
        {
            readonly AppInviteContent content = new AppInviteContent();
            public Builder SetApplinkUrl(string url) { content.ApplinkUrl = url; return this; }
            public Builder SetPreviewImageUrl(string url) { content.PreviewImageUrl = url; return this; }
            public AppInviteContent Build() => content;
        }
    }
}

namespace Xamarin.Facebook.Share.Widget
{
    public class AppInviteDialog : Java.Lang.Object
    {
        /// <summary>Invites shown, as (app link, preview image).</summary>
        public static List<(string appLinkUrl, string previewImageUrl)> Shown { get; } = new List<(string, string)>();
        public static bool CanShow() => true;
        public static void Show(Android.Support.V4.App.Fragment fragment, Xamarin.Facebook.Share.Model.AppInviteContent content)
        {
            lock (Shown) Shown.Add((content.ApplinkUrl, content.PreviewImageUrl));
            fragment.StartActivity(new Intent("com.facebook.platform.PLATFORM_ACTIVITY").SetPackage("com.facebook.katana").PutExtra("applink_url", content.ApplinkUrl).PutExtra("preview_image_url", content.PreviewImageUrl));
        }
    }
}
