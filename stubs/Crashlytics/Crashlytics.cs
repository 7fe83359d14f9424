// Stand-in for Crashlytics (Com.Crashlytics.Android): keys and user info are kept in memory, nothing is sent.
using System.Collections.Generic;

namespace Com.Crashlytics.Android
{
    public class Crashlytics : Java.Lang.Object
    {
        public static Dictionary<string, string> Values { get; } = new Dictionary<string, string>();
        public static void SetString(string key, string value) { lock (Values) Values[key] = value; }
        public static void SetUserEmail(string email) => SetString("user.email", email);
        public static void SetUserName(string name) => SetString("user.name", name);
        public static void SetUserIdentifier(string id) => SetString("user.id", id);
    }
}
