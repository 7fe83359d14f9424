// Stand-in for the AppsFlyer SDK (Com.Appsflyer): tracking calls are kept in memory, nothing is sent; no conversion data arrives.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Com.Appsflyer
{
    public interface IAppsFlyerConversionListener : Android.Runtime.IJavaObject
    {
        void OnAppOpenAttribution(IDictionary<string, string> attributionData);
        void OnAttributionFailure(string p0);
        void OnConversionDataFail(string p0);
        void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> conversionData);
    }
    public static class AFInAppEventParameterName
    {
        public const string ContentId = "af_content_id", Price = "af_price", Currency = "af_currency", Quantity = "af_quantity", ContentType = "af_content_type", Revenue = "af_revenue";
    }
    public class AppsFlyerLib : Java.Lang.Object
    {
        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();
        public string DevKey { get; private set; }
        /// <summary>Events tracked, as (name, values).</summary>
        public List<(string name, IDictionary<string, Java.Lang.Object> values)> Tracked { get; } = new List<(string, IDictionary<string, Java.Lang.Object>)>();
        /// <summary>
        /// Only the dev key is kept and the application argument is ignored, whereas the real SDK
        /// begins tracking the app's launches and sessions from this call.
        /// </summary>
        public void StartTracking(Application application, string key) => DevKey = key;
        public void RegisterConversionListener(Context context, IAppsFlyerConversionListener listener) { }
        public void TrackEvent(Context context, string eventName, IDictionary<string, Java.Lang.Object> eventValues) => Tracked.Add((eventName, eventValues));
    }
}
