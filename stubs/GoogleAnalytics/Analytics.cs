// Stand-in for Google Analytics for Android (Android.Gms.Analytics): hits are kept in memory, nothing is sent.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        static GoogleAnalytics instance;
        public static GoogleAnalytics GetInstance(Context context) => instance ??= new GoogleAnalytics();
        public LoggerStandIn Logger { get; } = new LoggerStandIn();
        public class LoggerStandIn : Java.Lang.Object { public int LogLevel { get; set; } }
        public bool DryRun { get; private set; }
        public int LocalDispatchPeriod { get; private set; }
        /// <summary>
        /// Only stored in this stub, unlike the library, where dry run keeps hits from being
        /// dispatched; here no hit is dispatched either way.
        /// </summary>
        public void SetDryRun(bool dryRun) => DryRun = dryRun;
        public void SetLocalDispatchPeriod(int seconds) => LocalDispatchPeriod = seconds;
        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }
    public class Tracker : Java.Lang.Object
    {
        internal Tracker(string trackingId) { TrackingId = trackingId; }
        public string TrackingId { get; }
        readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        /// <summary>The hits sent, each as its fields.</summary>
        public List<IDictionary<string, string>> Sent { get; } = new List<IDictionary<string, string>>();
        public void Set(string key, string value) => fields[key] = value;
        public void Send(IDictionary<string, string> hit) { var h = new Dictionary<string, string>(fields); foreach (var kv in hit) h[kv.Key] = kv.Value; Sent.Add(h); }
        public void SetScreenName(string name) => Set("&cd", name);
        public void SetAppName(string name) => Set("&an", name);
        public void SetAppVersion(string version) => Set("&av", version);
        public void SetAnonymizeIp(bool anonymize) => Set("&aip", anonymize ? "1" : "0");
        public void SetSampleRate(double rate) => Set("&sf", rate.ToString(System.Globalization.CultureInfo.InvariantCulture));
        /// <summary>
        /// Does nothing in this stub, unlike the library, which reports uncaught exceptions as
        /// hits.
        /// </summary>
        public void EnableExceptionReporting(bool enable) { }
    }
    public static class HitBuilders
    {
        public class HitBuilder : Java.Lang.Object { protected readonly Dictionary<string, string> fields = new Dictionary<string, string>(); public IDictionary<string, string> Build() => new Dictionary<string, string>(fields); }
        public class ScreenViewBuilder : HitBuilder { public ScreenViewBuilder() { fields["&t"] = "screenview"; } }
        public class EventBuilder : HitBuilder
        {
            public EventBuilder() { fields["&t"] = "event"; }
            public EventBuilder SetCategory(string category) { fields["&ec"] = category; return this; }
            public EventBuilder SetAction(string action) { fields["&ea"] = action; return this; }
            public EventBuilder SetLabel(string label) { fields["&el"] = label; return this; }
            public EventBuilder SetValue(long value) { fields["&ev"] = value.ToString(); return this; }
        }
    }
}
