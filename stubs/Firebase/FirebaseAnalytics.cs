// Stand-in for Firebase Analytics (Firebase.Analytics): events and user properties are kept in memory, nothing is sent.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static FirebaseAnalytics instance;
        public static FirebaseAnalytics GetInstance(Context context) => instance ??= new FirebaseAnalytics();
        /// <summary>Events logged, as (name, parameters).</summary>
        public List<(string name, Bundle parameters)> Logged { get; } = new List<(string, Bundle)>();
        public Dictionary<string, string> UserProperties { get; } = new Dictionary<string, string>();
        public void LogEvent(string name, Bundle parameters) => Logged.Add((name, parameters));
        /// <summary>
        /// A null value is stored as a null entry here, whereas Firebase clears the property; names
        /// and values are also not checked against Firebase's length limits.
        /// </summary>
        public void SetUserProperty(string name, string value) => UserProperties[name] = value;
        public static class Event { public const string ViewItem = "view_item", SelectContent = "select_content", Share = "share", Login = "login", SignUp = "sign_up", EcommercePurchase = "ecommerce_purchase"; }
        public static class Param { public const string ItemName = "item_name", ItemCategory = "item_category", ItemId = "item_id", ContentType = "content_type", Value = "value", Currency = "currency"; }
    }
}
