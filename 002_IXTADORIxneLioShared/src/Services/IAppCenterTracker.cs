/*
 * Event names and a tracker contract for recording app events and errors.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Services {
    public enum ACEvent {
        NavigateTo,
        NavigateFrom,
        ViewWillAppear,
        LowMemory,
        StartLoadingVideo,
        VideoIsReady,
        External,
        Transaction,
        AppEnteringBackground,
        AppActivated,
        OnResume,
        OnPause,
        OnDestroy,
        InterstitialAd,
        InterstitialAdOpened,
        InterstitialAdClosed,
        InterstitialAdClicked,
        InterstitialAdFailedToLoad,
        InterstitialAdFailedToOpen,
        ReturnedAfterClosingAd,
        AppExited,
        AppPaused,
        AppResumed,
        BannerAd,
        BannerAdClicked,
        BannerAdClosed,
        BannerAdLoadFailed,
        BannerAdOpened,
        CurrentScreen,
        MemoryWarning,
        Navigated,
        NavigatedBack,
        ReturnedToMyApp,
        UIChanged,
        VideoPlay,
        VideoStart
    }

    public interface IAppCenterTracker {
        void Init();
        /// <summary>
        /// Callers in this document pass alternating name and value strings. TrainingListExtension,
        /// for example, sends "json" followed by the raw text.
        /// </summary>
        void TrackEvent(ACEvent evt, params String[] parameters);
        void TrackError(Exception e, params String[] parameters);
    }
}
