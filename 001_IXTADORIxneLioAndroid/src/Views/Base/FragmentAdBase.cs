/*
 * Adds advertising to fragments built on FragmentBase. SetupTestAds puts a banner at the bottom of
 * the fragment's adLayout and loads a rewarded video that shows itself once loaded. LoadAd
 * requests a batch of five native content ads and keeps each as a weak reference. When the fifth
 * arrives and the loader has stopped, NativeAdFinishedLoading builds a full-window native ad view
 * over the activity's root view. The ad listener's close callback destroys the shown ad and
 * detaches that view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Util;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Gms.Ads;
using IXTADOR.IxneLio.Android.Common.AdDelegates;
using Android.Gms.Ads.Formats;
using Android.Graphics.Drawables;
using Android.Graphics;
namespace IXTADOR.IxneLio.Android.Views.Base
{
    public abstract class FragmentAdBase : FragmentBase
    {
        private const string TAG = "FragmentAdBase";
        private AdLoader nativeAdLoader;
        /// <summary>
        /// Weak references to the ads delivered in the current batch. Its count is compared with
        /// the batch size of five to detect the end of loading.
        /// </summary>
        private readonly List<WeakReference<NativeContentAd>> nativeAdRefList = new List<WeakReference<NativeContentAd>>();
        /// <summary>
        /// The ad currently on screen, held weakly so the close callback can destroy it if it is
        /// still alive.
        /// </summary>
        private WeakReference<NativeContentAd> nativeAdRef;
        private NativeContentAdView nativeContentAdView;
        private RelativeLayout rl;

        public void SetupTestAds()
        {
            // Reads the fragment's View, so this must run after OnCreateView has produced a view
            // that contains adLayout.
            var layout = this.View.FindViewById<RelativeLayout>(Resource.Id.adLayout);
            var bannerParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            bannerParams.AddRule(LayoutRules.AlignParentBottom);
            bannerParams.AddRule(LayoutRules.CenterHorizontal);
            AdView adView = new AdView(this.Context)
            {
                LayoutParameters = bannerParams
            };
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = "ca-app-pub-3940256099942544/6300978111";
            
            adView.LoadAd(new AdRequest.Builder().Build());
            layout.AddView(adView);

            var videoAd = MobileAds.GetRewardedVideoAdInstance(this.Context);
            // The listener shows the video as soon as it has loaded, so callers need no separate
            // show step.
            videoAd.RewardedVideoAdListener = new MyRewardedVideoAdListener(onLoaded: () =>
            {
                Log.Debug(TAG, "Ad loaded");
                videoAd.Show();
            }, onClosed: () =>
            {
                Log.Debug(TAG, "Ad closed");
            });
            videoAd.LoadAd("ca-app-pub-3940256099942544/5224354917", new AdRequest.Builder().Build());
        }

        void NativeAdFinishedLoading(NativeContentAd nativeAd)
        {
            Log.Debug("Native Ad Loaded: {0}", nativeAd.ToString());
            nativeAdRef = new WeakReference<NativeContentAd>(nativeAd);
            
            int wc = ViewGroup.LayoutParams.WrapContent;
            int mp = ViewGroup.LayoutParams.MatchParent;
            var rootView = ((Activity)this.Activity).Window.DecorView.RootView as ViewGroup;
            // The layout work is posted to the UI thread's queue, and the root view's Width and
            // Height are read when the work runs.
            rootView.Post(() =>
            {
                // Ad width is 80% of the root width. For a 1080-pixel root that is 864.
                var viewWidth = (int)(rootView.Width * 0.8);
                double aspectRatio;
                // Video ads report their own aspect ratio. Otherwise the first image's intrinsic
                // size is used.
                if (nativeAd.VideoController?.HasVideoContent ?? false)
                {
                    aspectRatio = nativeAd.VideoController.AspectRatio;
                }
                else
                {
                    var drawable = nativeAd.Images.FirstOrDefault().Drawable;
                    // With no drawable, both sides fall back to WrapContent (-2), so -2 / -2 gives
                    // 1, which leads to wrap-content height below.
                    aspectRatio = ((double?)drawable?.IntrinsicWidth ?? wc) / (drawable?.IntrinsicHeight ?? wc);
                }
                // Only wider-than-tall media get a computed height. A 1200x628 image gives a ratio
                // of about 1.91, so 864 / 1.91 gives 452 pixels. A ratio of 1 or less lets the
                // media view wrap its content.
                var viewHeight = (aspectRatio <= 1) ? ViewGroup.LayoutParams.WrapContent : (int)(viewWidth / aspectRatio);

                var adParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                adParams.AddRule(LayoutRules.AlignParentBottom);
                
                // Margins scale with root height. A 1920-pixel root gives 96 above the headline,
                // 192 above the body and 24 below the media.
                int vMargin = (int)(rootView.Height * 0.05);
                TextView headline = new TextView(this.Context)
                {
                    LayoutParameters  = new FrameLayout.LayoutParams(wc, wc, GravityFlags.CenterHorizontal | GravityFlags.Top)
                    {
                        TopMargin = vMargin,
                    },
                    Text = nativeAd.Headline
                };

                TextView body = new TextView(this.Context)
                {
                    LayoutParameters = new FrameLayout.LayoutParams(wc, wc, GravityFlags.CenterHorizontal | GravityFlags.Top)
                    {
                        TopMargin = vMargin * 2,
                    },
                    Gravity = GravityFlags.Center,
                    Text = nativeAd.Body
                };

                ImageView logo = new ImageView(this.Context)
                {
                    LayoutParameters = new FrameLayout.LayoutParams(wc, wc, GravityFlags.Center),
                };
                logo.SetImageDrawable(nativeAd.Logo?.Drawable);
                MediaView media = new MediaView(this.Context)
                {
                    LayoutParameters = new FrameLayout.LayoutParams(viewWidth, viewHeight, GravityFlags.CenterHorizontal | GravityFlags.Bottom)
                    {
                        BottomMargin = vMargin / 4,
                    }
                };
                nativeContentAdView = new NativeContentAdView(this.Context)
                {
                    LayoutParameters = adParams,
                    MediaView = media,
                    HeadlineView = headline,
                    LogoView = logo,
                    Background = new ColorDrawable(Color.Red)
                };
                nativeContentAdView.AddView(headline);
                nativeContentAdView.AddView(body);
                nativeContentAdView.AddView(logo);
                nativeContentAdView.AddView(media);
                // Assign native ad object to the native view.
                nativeContentAdView.SetNativeAd(nativeAd);
                
                // A full-size wrapper added to the window's root view, so the ad covers the
                // current screen.
                rl = new RelativeLayout(this.Context)
                {
                    LayoutParameters = new ViewGroup.LayoutParams(mp, mp)
                };
                rl.AddView(nativeContentAdView);
                rootView.AddView(rl);
            });
        }

        private void LoadAd()
        {

            var adOptions = new NativeAdOptions.Builder().SetAdChoicesPlacement(NativeAdOptions.AdchoicesTopLeft).Build();

            var listener = new AdListener();
            
            nativeAdLoader = new AdLoader.Builder(Context, "ca-app-pub-3940256099942544/2247696110")
                .ForContentAd(new MyNativeAdListener(obj =>
                {
                    nativeAdRefList.Add(new WeakReference<NativeContentAd>(obj));
                    // The count reaches five only with the batch's last ad. That ad is shown only
                    // if the loader also reports that loading has ended.
                    if (nativeAdRefList.Count == 5)
                    {
                        if (nativeAdLoader?.IsLoading == false)
                        {
                            NativeAdFinishedLoading(obj);
                        }
                    }
                })) 
                .WithAdListener(listener: new MyAdListener(ViewModel?.GetType().Name, onClosed: () =>
                {

                    Log.Debug(TAG, "Ad closed");
                    // Destroys the shown ad if it has not been collected. na stays null when
                    // TryGetTarget fails, so the ignored return value is harmless.
                    nativeAdRef.TryGetTarget(out var na);
                    na?.Destroy();
                    if (nativeContentAdView != null)
                    {
                        nativeContentAdView.RemoveAllViews();
                        (nativeContentAdView.Parent as ViewGroup)?.RemoveView(nativeContentAdView);
                    }

                }))
                .WithNativeAdOptions(adOptions)
                .Build();


            // Ads from a previous batch are destroyed and the list is emptied before the new
            // request, so the count restarts at zero and can reach five again.
            nativeAdRefList.ForEach(obj =>
            {
                obj.TryGetTarget(out var nativeAd);
                nativeAd?.Destroy();
            });
            nativeAdRefList.Clear();
            // This five must stay in step with the count checked in the content-ad callback.
            nativeAdLoader.LoadAds(new AdRequest.Builder().Build(), 5);
        }
    }
}
