// Stand-in for Google Mobile Ads (Android.Gms.Ads): ads never load and nothing is shown; the app's listeners are kept
// but no ad event is raised, so the app runs as with no ad to show.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads
{
    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { } public virtual void OnAdFailedToLoad(int errorCode) { } public virtual void OnAdOpened() { }
        public virtual void OnAdClosed() { } public virtual void OnAdClicked() { } public virtual void OnAdLeftApplication() { }
    }
    public class AdRequest : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }
    public class AdSize : Java.Lang.Object
    {
        public AdSize(int width, int height) { Width = width; Height = height; }
        public int Width { get; } public int Height { get; }
        public static AdSize Banner { get; } = new AdSize(320, 50);
    }
    public class AdView : FrameLayout
    {
        public AdView(Context context) : base(context) { }
        public AdView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        /// <summary>
        /// Does nothing in this stub, unlike the library, which requests a banner and shows it in
        /// the view.
        /// </summary>
        public void LoadAd(AdRequest request) { }
    }
    public class InterstitialAd : Java.Lang.Object
    {
        public InterstitialAd(Context context) { }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }
        /// <summary>
        /// Always false here, where the library turns true once an ad has loaded; with Show doing
        /// nothing, no interstitial ever appears.
        /// </summary>
        public bool IsLoaded => false;
        public bool IsLoading => false;
        public void LoadAd(AdRequest request) { }
        public void Show() { }
    }
    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) { }
        public static Android.Gms.Ads.Reward.IRewardedVideoAd GetRewardedVideoAdInstance(Context context) => new Android.Gms.Ads.Reward.RewardedVideoAdStandIn();
    }
    public class AdLoader : Java.Lang.Object
    {
        AdLoader() { }
        public bool IsLoading => false;
        public void LoadAds(AdRequest request, int maxNumberOfAds) { }
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, string adUnitId) { }
            public Builder ForContentAd(Android.Gms.Ads.Formats.NativeContentAd.IOnContentAdLoadedListener listener) => this;
            public Builder WithAdListener(AdListener listener) => this;
            public Builder WithNativeAdOptions(Android.Gms.Ads.Formats.NativeAdOptions options) => this;
            /// <summary>
            /// The loader built here never calls the content-ad listener or the ad listener given
            /// to the builder, unlike the library's loader after LoadAds.
            /// </summary>
            public AdLoader Build() => new AdLoader();
        }
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem : Android.Runtime.IJavaObject { }
    public interface IRewardedVideoAdListener : Android.Runtime.IJavaObject
    {
        void OnRewarded(IRewardItem reward); void OnRewardedVideoAdClosed(); void OnRewardedVideoAdFailedToLoad(int errorCode); void OnRewardedVideoAdLeftApplication();
        void OnRewardedVideoAdLoaded(); void OnRewardedVideoAdOpened(); void OnRewardedVideoStarted();
    }
    public interface IRewardedVideoAd : Android.Runtime.IJavaObject
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
    }
    class RewardedVideoAdStandIn : Java.Lang.Object, IRewardedVideoAd
    {
        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        /// <summary>
        /// Raises no listener callback in this stub, unlike the library, which reports loading and
        /// reward events to RewardedVideoAdListener.
        /// </summary>
        public void LoadAd(string adUnitId, AdRequest request) { }
        public void Show() { }
    }
}

namespace Android.Gms.Ads.Formats
{
    public class NativeAdOptions : Java.Lang.Object
    {
        public const int AdchoicesTopLeft = 0, AdchoicesTopRight = 1, AdchoicesBottomRight = 2, AdchoicesBottomLeft = 3;
        public class Builder : Java.Lang.Object
        {
            public Builder SetAdChoicesPlacement(int placement) => this;
            public NativeAdOptions Build() => new NativeAdOptions();
        }
    }
    public abstract class NativeAd : Java.Lang.Object
    {
        public abstract class Image : Java.Lang.Object { public abstract Android.Graphics.Drawables.Drawable Drawable { get; } }
    }
    public abstract class NativeContentAd : NativeAd
    {
        public abstract string Headline { get; }
        public abstract string Body { get; }
        public abstract NativeAd.Image Logo { get; }
        public abstract IList<NativeAd.Image> Images { get; }
        public abstract void Destroy();
        public virtual VideoController VideoController => null;
        public interface IOnContentAdLoadedListener : Android.Runtime.IJavaObject { void OnContentAdLoaded(NativeContentAd ad); }
    }
    public class VideoController : Java.Lang.Object { public bool HasVideoContent => false; public float AspectRatio => 0f; }
    public class NativeAdView : FrameLayout { public NativeAdView(Context context) : base(context) { } public NativeAdView(Context context, IAttributeSet attrs) : base(context, attrs) { } }
    public class NativeContentAdView : NativeAdView
    {
        public NativeContentAdView(Context context) : base(context) { }
        public NativeContentAdView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public View HeadlineView { get; set; } public View LogoView { get; set; } public MediaView MediaView { get; set; }
        public void SetNativeAd(NativeAd ad) { NativeAd = ad; }
        public NativeAd NativeAd { get; private set; }
    }
    public class MediaView : FrameLayout { public MediaView(Context context) : base(context) { } public MediaView(Context context, IAttributeSet attrs) : base(context, attrs) { } }
}
