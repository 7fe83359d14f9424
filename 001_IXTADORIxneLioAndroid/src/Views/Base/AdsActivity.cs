/*
 * Keeps interstitial ads loaded for an activity and runs a navigation request's ad before or
 * alongside that navigation. OnCreate resolves the services, initializes MobileAds and starts
 * loading every ad type. DoRequest looks for the ad trigger key in a request and hands matching
 * requests to ShowAd, which strips the key and wraps the navigation in a continuation. If the ad
 * is loaded, ShowAd covers the screen with a screenshot and spinner before the ad appears.
 * Listener callbacks then store an "ad opened" record or clean up, and OnResume reports and clears
 * that record if it is still there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Droid.Fragging;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Android.Common.AdDelegates;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.Ads;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Storage;
using Action = System.Action;

namespace IXTADOR.IxneLio.Android.Views.Base
{
    public abstract class AdsActivity : MvxFragmentActivity
    {
        private const string Tag = "AdsActivity";
        private const string AdShownKey = "AdShownKey";
        private const string ScreenUnknown = "ScreenUnknown";

        private ImageView adUnderlayView;
        private FrameLayout adUnderlayContainer;

        /// <summary>
        /// Every interstitial type is seeded with a null entry in the constructor, so a null value
        /// and a missing key both mean no instance yet.
        /// </summary>
        private readonly Dictionary<AdType, InterstitialAd> InterstitialAds;
        private IRewardedVideoAd VideoAd;

        private IDataStorage dataStorage;
        private IAppCenterTracker appCenterTracker;
        private IAnalyticsService analytics;
        private IAdMonitor adMonitor;

        /// <summary>
        /// Setting null blanks the screenshot and detaches the current container from the root
        /// view. Setting a frame fills it with a screenshot of the current screen plus a spinner,
        /// then attaches it to the root view.
        /// </summary>
        private FrameLayout AdUnderlayContainer
        {
            get { return adUnderlayContainer; }
            set
            {
                var root = Window?.DecorView?.RootView as ViewGroup;
                if (value == null)
                {
                    if (adUnderlayContainer != null)
                    {
                        adUnderlayView?.SetImageBitmap(null);
                        if (root != null)
                        {
                            root.RemoveView(adUnderlayContainer);
                        }
                    }
                }
                else
                {
                    var matchParent = ViewGroup.LayoutParams.MatchParent;
                    value.LayoutParameters = new ViewGroup.LayoutParams(matchParent, matchParent);
                    // A clickable full-size frame consumes touches, so the frozen screen
                    // underneath can't be used while the ad is up.
                    value.Clickable = true;
                    adUnderlayView = new ImageView(this)
                    {
                        LayoutParameters = new FrameLayout.LayoutParams(matchParent, matchParent)
                    };
                    adUnderlayView.SetImageBitmap(this.CaptureRootView());
                    value.AddView(adUnderlayView);

                    var actionBarHeight = (int)Resources.GetDimension(Resource.Dimension.abc_action_bar_default_height_material);
                    var spinnerHeight = (int)Resources.GetDimension(Resource.Dimension.spinner_size);
                    var spinnerMargin = (int)Resources.GetDimension(Resource.Dimension.spinner_margin);
                    // Centres the spinner vertically within the action bar height. For example, an
                    // action bar of 56 and a spinner of 24 give a top margin of (56 - 24) / 2 =
                    // 16.
                    var topMarging = (actionBarHeight - spinnerHeight) / 2;

                    var progressBar = new ProgressBar(this)
                    {
                        LayoutParameters = new FrameLayout.LayoutParams(spinnerHeight, spinnerHeight)
                        {
                            Gravity = GravityFlags.Right,
                            RightMargin = spinnerMargin,
                            TopMargin = topMarging
                        },
                        Activated = true,
                        Indeterminate = true,
                    };
                    value.AddView(progressBar);

                    root?.AddView(value);

                }

                adUnderlayContainer = value;
            }
        }

        protected AdsActivity()
        {
            InterstitialAds = new Dictionary<AdType, InterstitialAd>();
            foreach (var type in AdTypeUtils.GetAdTypes(AdCategory.Interstitial))
            {
                InterstitialAds.Add(type, null);
            }
        }

        public abstract void Show(MvxViewModelRequest request, bool addToBackstack);

        public event EventHandler OnActivityStarting;
        public event EventHandler OnActivityStopping;
        public event EventHandler OnActivityPausing;
        public event EventHandler OnActivityResuming;
        public event EventHandler OnActivityDestroing;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            adMonitor = Cirrious.CrossCore.Mvx.Resolve<IAdMonitor>();
            dataStorage = Cirrious.CrossCore.Mvx.Resolve<IDataStorage>();
            appCenterTracker = Cirrious.CrossCore.Mvx.Resolve<IAppCenterTracker>();
            analytics = Cirrious.CrossCore.Mvx.Resolve<IAnalyticsService>();

            // The ad-free flag is stored as "True" or "False", and a missing monitor counts as
            // "False".
            var firebaseAnalytics = Firebase.Analytics.FirebaseAnalytics.GetInstance(this);
            firebaseAnalytics?.SetUserProperty(UserProperty.AdFreeVersion.ToString(),
                (adMonitor?.UserHasAdFreeVersion ?? false).ToString());

            AdOpenedDataConverterUtils.AddConverter();

            MobileAds.Initialize(this, Log.RELEASE ? "ca-app-pub-0000000000000000~0000000000" : "ca-app-pub-3940256099942544~3347511713");
            // Services must be resolved before this, because LoadAd reads adMonitor.
            LoadAds();
        }

        protected override void OnStart()
        {
            base.OnStart();
            OnActivityStarting?.Invoke(this, new EventArgs());
        }
        protected override void OnStop()
        {
            base.OnStop();
            OnActivityStopping?.Invoke(this, new EventArgs());
        }

        protected override void OnDestroy()
        {
            // Ads are dropped before base.OnDestroy, while the activity still exists. The
            // destroying event is raised last.
            RemoveAds();
            base.OnDestroy();
            OnActivityDestroing?.Invoke(this, new EventArgs());
        }

        protected override void OnResume()
        {
            base.OnResume();
            OnActivityResuming?.Invoke(this, new EventArgs());
            TrackIfAppWasClosedWhileShowingAd();

        }
        protected override void OnPause()
        {
            base.OnPause();
            OnActivityPausing?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Called on every resume. A stored record means an ad was opened and no cleanup has
        /// cleared the record since.
        /// </summary>
        private void TrackIfAppWasClosedWhileShowingAd()
        {
            try
            {
                AdOpenedData? data = dataStorage.GetStoredObject<AdOpenedData?>(AdShownKey);
                if (data != null)
                {
                    var adOpenedData = data.Value;
                    // The elapsed time is sent as a fractional minute string. For example, a
                    // StartTime 90 seconds ago gives "1.5".
                    var elapsedMinutes = (DateTime.UtcNow - adOpenedData.StartTime).TotalMinutes.ToString();
                    var kind = adOpenedData.adType.ToString();
                    var entryPoint = adOpenedData.entryPoint;
                    var acEvent = ACEvent.ReturnedToMyApp;
                    appCenterTracker.TrackEvent(acEvent,
                        "adType", kind,
                        "minutes", elapsedMinutes,
                        "entryPoint", entryPoint);
                    analytics.TrackEvent(acEvent.ToString(), kind + "_" + entryPoint, "ReturnedAfterMinutes_" + elapsedMinutes);
                    // Clearing the record means each opened ad is reported at most once.
                    dataStorage.UpdateStoredObject<AdOpenedData?>(AdShownKey, null);
                }
            }
            catch (Exception e)
            {
                // Storage or tracking failures are only reported, so a resume is never
                // interrupted.
                appCenterTracker?.TrackError(e);
            }
        }

        /// <summary>
        /// Returns false only when an ad trigger was found. ShowAd then takes over and calls Show
        /// later through its continuation. Otherwise it returns true.
        /// </summary>
        protected bool DoRequest(MvxViewModelRequest request, bool addToBackstack)
        {
            // Only an existing monitor that reports no ads skips the lookup. A missing monitor
            // falls through.
            if (adMonitor?.HasAds == false)
            {
                return true;
            }

            var requestParameters = request?.ParameterValues ?? new Dictionary<string, string>();
            var presentationParameters = request?.PresentationValues ?? new Dictionary<string, string>();
            // values is the same dictionary as the request's PresentationValues (when that is
            // present). The merge below writes into it, and a request parameter wins over a
            // presentation value with the same key.
            var values = presentationParameters;

            requestParameters.ToList().ForEach(x => values[x.Key] = x.Value);

            // An unknown type name yields null from GetAndroidAd and counts as no trigger.
            var adTrigger = values.TryGetValue(AdTypeUtils.ShowKey, out string type) ? AdTypeUtils.GetAndroidAd(type) : null;
            if (adTrigger != null)
            {
                ShowAd(adTrigger, request, addToBackstack);
                return false;
            }

            return true;
        }

        public void ShowAd(IMyAd myAd, MvxViewModelRequest request = null, bool? addToBackstack = null)
        {
            var type = myAd.MyAdType;
            var category = myAd.MyAdCategory;

            // The target view model's type name becomes the analytics entry point.
            var screen = request?.ViewModelType?.Name ?? ScreenUnknown;

            Action next = null;
            // A continuation exists only when both a request and a backstack flag were passed,
            // which is the case when called from DoRequest.
            if (request != null && addToBackstack != null)
            {
                var r = request;
                var b = addToBackstack.Value;
                // Without this, the re-sent request would still carry the key that DoRequest looks
                // for.
                r.ParameterValues?.Remove(AdTypeUtils.ShowKey);
                r.PresentationValues?.Remove(AdTypeUtils.ShowKey);
                next = () =>
                   {
                       Show(r, b);
                   };
            }

            // If the ad isn't ready, loading starts for next time and navigation continues at
            // once.
            if (!CanShowRequestedAd(myAd))
            {
                LoadAd(myAd);
                next?.Invoke();
                return;
            }

            // The underlay goes up before the ad is shown, so the screen stays frozen behind it.
            PrepareAdLayout();

            switch (category)
            {
                case AdCategory.Interstitial:
                    ShowInterstitialAd(myAd, screen, next);
                    break;
                case AdCategory.RewardedVideo:
                    break;
            }
        }

        private bool RemoveInterstitialAd(AdType type)
        {
            return InterstitialAds.Remove(type);
        }
        private InterstitialAd GetInterstitialAd(AdType type)
        {
            return InterstitialAds.TryGetValue(type, out InterstitialAd interstitialAd) ? interstitialAd : null;
        }
        private void LoadInterstitialAd(IMyAd myAd)
        {
            if (! (myAd is MyInterstitialAndroidAd))
            {
                return;
            }
            var myAdType = myAd.MyAdType;
            // An existing instance is reused. Only a newly created one gets the ad unit id.
            var interstitialAd = GetInterstitialAd(myAdType) ?? new InterstitialAd(this)
            {
                AdUnitId = myAd.AdUnitId
            };

            // Skips duplicate requests for an ad that is already loaded or still loading.
            if (interstitialAd?.IsLoaded == true || interstitialAd?.IsLoading == true)
            {
                return;
            }

            var builder = new AdRequest.Builder();

            interstitialAd.LoadAd(builder.Build());
            // Assigns through the indexer, which re-adds the key if RemoveInterstitialAd dropped
            // it.
            this.InterstitialAds[myAdType] = interstitialAd;
        }

        public void LoadAds()
        {
            foreach (var type in AdTypeUtils.Array)
            {
                LoadAd(AdTypeUtils.GetAndroidAd(type));
            }
        }
        private void LoadAd(IMyAd myAd)
        {
            // Same monitor rule as in DoRequest: a missing monitor still loads.
            if (adMonitor?.HasAds == false)
            {
                 return;
            }
            switch (myAd.MyAdCategory)
            {
                case AdCategory.Interstitial:
                    LoadInterstitialAd(myAd);
                    break;
                case AdCategory.RewardedVideo:
                    break;
            }
        }

        public void RemoveAds()
        {
            foreach (var type in AdTypeUtils.Array)
            {
                RemoveAd(AdTypeUtils.GetAndroidAd(type));
            }
        }
        public void RemoveAd(IMyAd myAd)
        {
            switch (myAd.MyAdCategory)
            {
                case AdCategory.Interstitial:
                    RemoveInterstitialAd(myAd.MyAdType);
                    break;
                case AdCategory.RewardedVideo:
                    break;
            }
        }

        private void LoadRewardedVideoAd(IMyAd myAd)
        {
            VideoAd = MobileAds.GetRewardedVideoAdInstance(this);
            VideoAd.LoadAd(myAd.AdUnitId, new AdRequest.Builder().Build());
        }

        private bool CanShowRequestedAd(IMyAd myAd)
        {
            switch (myAd.MyAdCategory)
            {
                case AdCategory.Interstitial:
                    return CanShowInterstitialAd(myAd.MyAdType);
                case AdCategory.RewardedVideo:
                    break;
            }
            return false;
        }

        private bool CanShowInterstitialAd(AdType type)
        {
            // True only when an instance exists and reports IsLoaded.
            return GetInterstitialAd(type)?.IsLoaded ?? false;
        }

        private void ShowInterstitialAd(IMyAd myAd, string entryPoint, Action next = null)
        {
            var interstitialAd = GetInterstitialAd(myAd.MyAdType);
            if (interstitialAd == null)
            {
                return;
            }

            // The third callback records the opening and runs the continuation. The fourth and
            // last callbacks clean up, and only the last also runs the continuation.
            interstitialAd.AdListener = new MyAdListener(entryPoint,
                null,
                () => {
                    InterstitialAdOpened(myAd, entryPoint, next);
                },
                () => {
                    CleanUp(myAd);
                },
                null,
                null,
                () => {
                    CleanUp(myAd, next);
                }
            );

            interstitialAd.Show();
        }

        private void ShowRewardedVideoAd(IMyAd myAd, Action next = null)
        {
            VideoAd.RewardedVideoAdListener = new MyRewardedVideoAdListener(null,
                next,
                () => {
                    CleanUp(myAd);
                },
                () => { },
                () => {
                    CleanUp(myAd, next);
                }
           );

            VideoAd.Show();
        }

        private void InterstitialAdOpened(IMyAd myAd, string entryPoint, Action action = null)
        {
            // This record is what TrackIfAppWasClosedWhileShowingAd finds if the user leaves the
            // app during the ad.
            dataStorage.UpdateStoredObject(AdShownKey, new AdOpenedData(entryPoint, myAd.MyAdType));
            action?.Invoke();
        }

        private void PrepareAdLayout()
        {
            AdUnderlayContainer = new FrameLayout(this);
        }
        private void ClearAdLayout()
        {
            AdUnderlayContainer = null;
        }

        /// <summary>
        /// Clears the record, removes the underlay, and drops the cached instance so that LoadAd
        /// builds a fresh one. It then runs the optional continuation.
        /// </summary>
        private void CleanUp(IMyAd myAd, Action action = null)
        {
            dataStorage.UpdateStoredObject<AdOpenedData?>(AdShownKey, null);
            ClearAdLayout();
            RemoveAd(myAd);
            LoadAd(myAd);
            action?.Invoke();
        }
    }

}
