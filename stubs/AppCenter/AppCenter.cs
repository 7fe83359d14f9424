// Stand-in for Visual Studio App Center (Microsoft.AppCenter, .Analytics, .Crashes): events and errors are kept in memory, nothing is sent.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// The SDK's Debug, Info, Warn, Error and None levels are not defined in this stub; only
    /// Verbose and Assert are.
    /// </summary>
    public enum LogLevel { Verbose = 2, Assert = 7}
    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;
        public static string AppSecret { get; private set; }
        public static string UserId { get; private set; }
        /// <summary>
        /// Only the secret is kept and the services argument is ignored, so Analytics and Crashes
        /// record calls whether or not they were passed here, unlike the real SDK, which starts
        /// only the services it is given.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) => AppSecret = appSecret;
        public static void SetUserId(string userId) => UserId = userId;
    }
}
namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static List<(string name, IDictionary<string, string> properties)> Events { get; } = new List<(string, IDictionary<string, string>)>();
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) { lock (Events) Events.Add((name, properties)); }
    }
}
namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static List<(Exception error, IDictionary<string, string> properties)> Errors { get; } = new List<(Exception, IDictionary<string, string>)>();
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) { lock (Errors) Errors.Add((exception, properties)); }
    }
}
