using System;
using System.Linq;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.Gms.Ads.Formats;
using Android.Runtime;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;

using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using System.Linq.Expressions;

namespace IXTADOR.IxneLio.Android.Common.AdDelegates
{
    /// <summary>
    /// My ad listener.
    /// </summary>
    public class MyAdListener : AdListener
    {
        private readonly string entryPoint;
        private readonly Action onAdLoaded;
        private readonly Action onAdOpened;
        private readonly Action onAdClosed;
        private readonly Action onAdClicked;
        private readonly Action onAdLeftApplication;
        private readonly Action onAdFailedToLoad;
        private readonly IAppCenterTracker appCenterTracker;
        private readonly IAnalyticsService analytics;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyAdListener"/> class.
        /// </summary>
        public MyAdListener(
            string entryPoint,
            Action onLoaded = null,
            Action onOpened = null,
            Action onClosed = null,
            Action onClicked = null,
            Action onLeftApplication = null,
            Action onFailed = null)
        {
            this.entryPoint = entryPoint;
            onAdLoaded = onLoaded;
            onAdOpened = onOpened;
            onAdClosed = onClosed;
            onAdClicked = onClicked;
            onAdLeftApplication = onLeftApplication;
            onAdFailedToLoad = onFailed;
            // Both trackers are resolved at construction, so the IoC container must already hold
            // them when the listener is created.
            appCenterTracker = Mvx.Resolve<IAppCenterTracker>();
            analytics = Mvx.Resolve<IAnalyticsService>();
        }


        /// <summary>
        /// Raises the ad loaded event.
        /// </summary>
        public override void OnAdLoaded()
        {
            base.OnAdLoaded();

            onAdLoaded?.Invoke();
        }

        /// <summary>
        /// Raises the ad opened event.
        /// </summary>
        public override void OnAdOpened()
        {
            base.OnAdOpened();
            // Tracking failures are logged and swallowed, so the caller's callback below always
            // runs.
            try
            {
                appCenterTracker.TrackEvent(ACEvent.BannerAdOpened);

                // For example, an entry point "Game" gives the view name "BannerAd-Game".
                var name = string.Join("-", ACEvent.BannerAd.ToString(), entryPoint);
                analytics.TrackEvent(ACEvent.BannerAd.ToString(), "Opened", entryPoint);
                analytics.TrackView(name);


                analytics.TrackView(ACEvent.BannerAd.ToString());
            }
            catch (Exception error)
            {
                // The null check here matters only if the constructor's Resolve returned null.
                appCenterTracker?.TrackError(error, new string[] { "method", "OnAdOpened" });
            }
            onAdOpened?.Invoke();
        }

        /// <summary>
        /// Raises the ad closed event.
        /// </summary>
        public override void OnAdClosed()
        {
            base.OnAdClosed();
            try
            {
                appCenterTracker.TrackEvent(ACEvent.BannerAdClosed);

                analytics.TrackEvent(ACEvent.BannerAd.ToString(), "Closed", entryPoint);
            }
            catch (Exception error)
            {
                appCenterTracker?.TrackError(error, new string[] { "method", "OnAdClosed" });
            }
            onAdClosed?.Invoke();
        }

        /// <summary>
        /// Raises the ad clicked event.
        /// </summary>
        public override void OnAdClicked()
        {
            base.OnAdClicked();
            try
            {
                appCenterTracker.TrackEvent(ACEvent.BannerAdClicked);

                analytics.TrackEvent(ACEvent.BannerAd.ToString(), "Clicked", entryPoint);
            }
            catch (Exception error)
            {
                appCenterTracker?.TrackError(error, new string[] { "method", "OnAdClicked" });
            }
            onAdClicked?.Invoke();
        }

        /// <summary>
        /// Raises the ad left application event.
        /// </summary>
        public override void OnAdLeftApplication()
        {
            base.OnAdLeftApplication();

            onAdLeftApplication?.Invoke();
        }

        /// <summary>
        /// Raises the ad failed to load event.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        public override void OnAdFailedToLoad(int errorCode)
        {
            base.OnAdFailedToLoad(errorCode);
            // Only the tracker event is sent for load failures; analytics gets nothing.
            appCenterTracker?.TrackEvent(
                ACEvent.BannerAdLoadFailed, 
                new string[] { "errorCode", errorCode.ToString() }
            );
            onAdFailedToLoad?.Invoke();
        }
    }

    /// <summary>
    /// My rewarded video ad listener.
    /// </summary>
    public class MyRewardedVideoAdListener : Java.Lang.Object, IRewardedVideoAdListener
    {
        private readonly Action onAdLoaded;
        private readonly Action onAdOpened;
        private readonly Action onAdClosed;
        private readonly Action onAdReward;
        private readonly Action onAdFailedToLoad;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyRewardedVideoAdListener"/> class.
        /// </summary>
        /// <param name="onLoaded">On loaded.</param>
        /// <param name="onOpened">On opened.</param>
        /// <param name="onClosed">On closed.</param>
        /// <param name="onReward">On reward.</param>
        /// <param name="onFailed">On failed.</param>
        public MyRewardedVideoAdListener(
            Action onLoaded = null,
            Action onOpened = null,
            Action onClosed = null,
            Action onReward = null,
            Action onFailed = null)
        {
            onAdLoaded = onLoaded;
            onAdOpened = onOpened;
            onAdClosed = onClosed;
            onAdReward = onReward;
            onAdFailedToLoad = onFailed;
        }

        /// <summary>
        /// Raises the rewarded event.
        /// </summary>
        /// <param name="reward">Reward item.</param>
        public void OnRewarded(IRewardItem reward)
        {
            // The reward details are not passed on; the callback only learns that a reward
            // happened.
            Log.Debug("MyRewardedVideoAdListener OnRewarded");
            onAdReward?.Invoke();
        }

        /// <summary>
        /// Raises the rewarded video ad closed event.
        /// </summary>
        public void OnRewardedVideoAdClosed()
        {
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoAdClosed");
            onAdClosed?.Invoke();
        }

        /// <summary>
        /// Raises the rewarded video ad failed to load event.
        /// </summary>
        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
            // The log text repeats the closed message, so failures and closes look the same in the
            // log.
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoAdClosed");
            onAdFailedToLoad?.Invoke();
        }

        /// <summary>
        /// Raises the rewarded video ad left application event.
        /// </summary>
        public void OnRewardedVideoAdLeftApplication()
        {
            // There is no callback for this event; it is logged only.
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoAdLeftApplication");
        }

        /// <summary>
        /// Raises the rewarded video ad loaded event.
        /// </summary>
        public void OnRewardedVideoAdLoaded()
        {
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoAdLoaded");
            onAdLoaded?.Invoke();
        }

        /// <summary>
        /// Raises the rewarded video ad opened event.
        /// </summary>
        public void OnRewardedVideoAdOpened()
        {
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoAdOpened");
            onAdOpened?.Invoke();
        }

        /// <summary>
        /// Raises the rewarded video started event.
        /// </summary>
        public void OnRewardedVideoStarted()
        {
            // There is no callback for this event; it is logged only.
            Log.Debug("MyRewardedVideoAdListener OnRewardedVideoStarted");
        }
    }

    /// <summary>
    /// My native ad listener.
    /// </summary>
    public class MyNativeAdListener : Java.Lang.Object, NativeContentAd.IOnContentAdLoadedListener
    {
        private readonly Action<NativeContentAd> onNativeAdLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="MyNativeAdListener"/> class.
        /// </summary>
        public MyNativeAdListener(Action<NativeContentAd> onLoaded)
        {
            onNativeAdLoaded = onLoaded;
        }

        /// <summary>
        /// Raises the ad loaded event.
        /// </summary>
        public void OnContentAdLoaded(NativeContentAd ad)
        {
            // The loaded ad is handed to the callback as is; any later handling of it is left to
            // the callback.
            onNativeAdLoaded?.Invoke(ad);
        }
    }
}
