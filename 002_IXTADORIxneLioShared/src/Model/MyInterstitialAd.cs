/*
 * Intermediate base that fixes the ad category to Interstitial for every subclass.
 */
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    public abstract class MyInterstitialAd : MyAd {
        protected MyInterstitialAd(AdType type) : base(type) {}

        public override AdCategory MyAdCategory
        {
            get => AdCategory.Interstitial;
        }
    }
}
