/*
 * Ad model entry points. IMyAd describes one ad: its category, its type and the unit id.
 * AdTypeUtils maps categories to types and builds the platform-specific IMyAd for a type or its
 * name. It also wraps a type in an MvxBundle under ShowKey. Names convert to AdType only through
 * ToAdType, so the bundle value and the factory inputs share one exact-name format.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;
using Cirrious.MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Model {
    public interface IMyAd {
        AdCategory MyAdCategory { get; }
        AdType MyAdType { get; }
        String AdUnitId { get; }
    }

    public enum AdType { InterstitialResumeGame, InterstitialGameOver }
    public enum AdCategory { Interstitial, RewardedVideo }

    public static class AdTypeUtils {
        public static String ShowKey
        {
            get => "AdTypeKeyShow";
        }
        
        /// <summary>
        /// Enum.GetValues returns the values sorted by their underlying value:
        /// InterstitialResumeGame, then InterstitialGameOver.
        /// </summary>
        public static AdType[] Array { get => (AdType[]) Enum.GetValues(typeof(AdType)); }

        public static AdType[] GetAdTypes(this AdCategory category)
        {
            if (category == AdCategory.Interstitial) {
                return new[] { AdType.InterstitialGameOver, AdType.InterstitialResumeGame };
            }
            // RewardedVideo has no ad types, so it gets an empty array rather than null.
            return new AdType[] {};
        }

        public static IMyAd GetiOSAd(this AdType type)
        {
            // The type goes through its name and back through ToAdType. An AdType value with no
            // named member, such as a cast integer, therefore yields null.
            return GetiOSAd(type.ToString());
        }

        /// <summary>
        /// This string overload is private, unlike the public GetAndroidAd(String).
        /// </summary>
        private static IMyAd GetiOSAd(this String adKey)
        {
            AdType? adType = adKey.ToAdType();

            if (adType != null) {
                switch (adType) {
                    case AdType.InterstitialResumeGame:
                        return new MyInterstitialiOSAd(AdType.InterstitialResumeGame);
                    case AdType.InterstitialGameOver:
                        return new MyInterstitialiOSAd(AdType.InterstitialGameOver);
                    default: break;
                }
            }
            
            return null;
        }

        public static IMyAd GetAndroidAd(this AdType type)
        {
            return GetAndroidAd(type.ToString());
        }
        
        public static IMyAd GetAndroidAd(this String adKey)
        {
            AdType? adType = adKey.ToAdType();

            if (adType != null) {
                switch (adType) {
                    case AdType.InterstitialResumeGame:
                        return new MyInterstitialAndroidAd(AdType.InterstitialResumeGame);
                    case AdType.InterstitialGameOver:
                        return new MyInterstitialAndroidAd(AdType.InterstitialGameOver);
                    default: break;
                }
            }

            return null;
        }

        /// <summary>
        /// The match is exact and case-sensitive. "interstitialgameover", null and empty keys all
        /// return null.
        /// </summary>
        public static AdType? ToAdType(this String key)
        {
            if (AdType.InterstitialResumeGame.ToString() == key) {
                return AdType.InterstitialResumeGame;
            }

            if (AdType.InterstitialGameOver.ToString() == key) {
                return AdType.InterstitialGameOver;
            }

            return null;
        }

        public static MvxBundle Request(this AdType type)
        {
            // The bundle holds one entry, ShowKey mapped to the type name, for example
            // "AdTypeKeyShow" to "InterstitialResumeGame". ToAdType turns the name back into the
            // value.
            return new MvxBundle(new Dictionary<string, string> {{ShowKey, type.ToString()}});
        }
    }
}
