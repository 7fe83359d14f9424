/*
 * Sends an exception to crash reporting. The string-valued entries of the exception's Data, with a
 * Severity entry added, become Crashlytics keys. Fixed keys follow for the exception's standard
 * fields. The same Data pairs then go to the IAppCenterTracker resolved through Mvx.
 * RegisterCrashlyticsUserInfo attaches user identity to later reports.
 */
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Telephony;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Cirrious.CrossCore;
using Com.Crashlytics.Android;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services;

namespace IXTADOR.IxneLio.Android
{
    public class ALogService : ICrashLogService
    {
        public void LogException(System.Exception e, IXTADOR.IxneLio.Shared.Severity s)
        {
            IDictionary dictionary = e?.Data as IDictionary ?? new Dictionary<string, string>();
            // This writes into the exception's own Data; an existing Severity key is replaced.
            dictionary["Severity"] = s.ToString();

            // Holds key and value flattened in turn, so Data {"Severity": "High", "Screen":
            // "Game"} gives ["Severity", "High", "Screen", "Game"], the form passed to TrackError.
            List<string> buttonListTexts = new List<string>();
            foreach (string key in dictionary.Keys)
            {
                // Entries whose value is not a string are skipped for both Crashlytics and the
                // tracker.
                if (dictionary[key] is string value)
                {
                    buttonListTexts.AddRange(new[] { key, value });
                    Crashlytics.SetString(key, value);
                }
            }
            // Null fields become empty strings, so each fixed key is set on every call.
            Crashlytics.SetString("Help link", e.HelpLink ?? "");
            Crashlytics.SetString("Message", e.Message ?? "");
            Crashlytics.SetString("Source", e.Source ?? "");
            Crashlytics.SetString("Stacktrace", e.StackTrace ?? "");
            Crashlytics.SetString("Target Site", e.TargetSite?.ToString() ?? "");
            Crashlytics.SetString("Exception", e.ToString() ?? "");

            // If Mvx resolves no tracker, the error is only recorded through the Crashlytics keys
            // above.
            Mvx.Resolve<IAppCenterTracker>()?.TrackError(e, buttonListTexts.ToArray());
        }

        public void RegisterCrashlyticsUserInfo(string email, string userName, string userId)
        {
            Crashlytics.SetUserEmail(email);
            Crashlytics.SetUserName(userName);
            Crashlytics.SetUserIdentifier(userId);
        }
    }
}
