/*
 * Android interstitial ad that chooses its unit id string from its AdType.
 */
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    public class MyInterstitialAndroidAd : MyInterstitialAd {
        public MyInterstitialAndroidAd(AdType type) : base(type) { }

        public override string TestAdUnitId
        {
            get => "ca-app-pub-3940256099942544/1033173712";
        }

        public override string AdUnitId
        {
            get { 
            AdType adType = MyAdType;
            // Each of the two named AdType values has its own id. Any other value falls through to
            // null.
            switch (adType) {
                case AdType.InterstitialGameOver:
                    return "ANDROID_GAME_OVER_AD_UNIT_ID";
                case AdType.InterstitialResumeGame:
                    return "ANDROID_RESUME_GAME_AD_UNIT_ID";
                default: break;
            }
            return null;
            }
        }
    }
}
