/*
 * Provides Facebook and Twitter share services that open the app's own ShareView activity. Because
 * an Intent cannot carry the service, item and callback objects, each GetShareUI puts them in a
 * ShareView.State. It then stores that state in the shared ActivityStateRepository and sends only
 * the returned string key as the "StateKey" extra. The Facebook service also reads the account's
 * display name from the Graph "/me" endpoint with a small hand-written JSON scan.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using IXTADOR.IxneLio.Android.Services.Share;
using IXTADOR.IxneLio.Android.Views;
using Xamarin.Auth;
using Xamarin.Social;
using Xamarin.Social.Services;

namespace IXTADOR.IxneLio.Android.Services
{
    public class FacebookShareService : FacebookService, IShareSocialService
    {
        /// <summary>
        /// The account is built from the stored properties with an empty username, and then a GET
        /// to /me is signed with it. The "username" field is preferred and "name" is the fallback.
        /// If both are missing or empty, the thrown exception faults the returned task.
        /// </summary>
        protected override Task<string> GetUsernameAsync(IDictionary<string, string> accountProperties)
        {
            var account = new Account(string.Empty, accountProperties);
            var request = CreateRequest("GET", new Uri("https://graph.facebook.com/me"), account);
            return request.GetResponseAsync().ContinueWith(reqTask =>
            {
                // Reading Result rethrows any failure of the request, wrapped in an
                // AggregateException.
                string json = reqTask.Result.GetResponseText();
                var username = GetValueFromJson(json, "username");
                if (string.IsNullOrEmpty(username))
                {

                    username = GetValueFromJson(json, "name");
                    if (string.IsNullOrEmpty(username))
                    {
                        throw new Exception("Could not read username from the /me API call");
                    }

                }

                return username;
            });
        }

        /// <summary>
        /// Finds the key as a quoted string, ignoring case, then takes the text between the next
        /// two double quotes after the colon. For {"name":"Ann"} with key "name", the key starts at
        /// 1, the colon is at 7 and the value quote is at 8. The value runs to the quote at 12,
        /// giving "Ann". A missing key, colon or opening quote returns "".
        /// </summary>
        private static string GetValueFromJson(string json, string key)
        {
            int startOfKey = json.IndexOf("\"" + key + "\"", StringComparison.OrdinalIgnoreCase);
            if (startOfKey < 0)
            {
                return "";
            }

            int colon = json.IndexOf(":", startOfKey, StringComparison.OrdinalIgnoreCase);
            if (colon < 0)
            {
                return "";
            }

            int startOfValue = json.IndexOf("\"", colon, StringComparison.OrdinalIgnoreCase);
            if (startOfValue < 0)
            {
                return "";
            }
            int endOfValueQuote = startOfValue + 1;
            int endOfValue = endOfValueQuote;
            // Escaped quotes are not recognised, so the first quote character ends the value.
            // Without a closing quote, the rest of the string is returned.
            while (endOfValue < json.Length && json[endOfValue] != '"')
            {
                ++endOfValue;
            }
            return json.Substring(endOfValueQuote, endOfValue - endOfValueQuote);
        }

        /// <summary>
        /// The Service, Item and CompletionHandler stay in the repository, and only the key string
        /// goes into the Intent.
        /// </summary>
        public override Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
        {
            Intent intent = new Intent(activity, typeof(ShareView));
            var state = new ShareView.State
            {
                Service = this,
                Item = item,
                CompletionHandler = completionHandler,
            };
            intent.PutExtra("StateKey", ShareView.StateRepo.Add(state));
            return intent;
        }

    }
}

namespace IXTADOR.IxneLio.Android.Services.Share
{
    /// <summary>
    /// Works the same way as FacebookShareService.GetShareUI, but stores this Twitter service in
    /// the state.
    /// </summary>
    public class TwitterShareService : TwitterService, IShareSocialService
    {
        public override Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
        {
            Intent intent = new Intent(activity, typeof(ShareView));
            var state = new ShareView.State
            {
                Service = this,
                Item = item,
                CompletionHandler = completionHandler,
            };
            intent.PutExtra("StateKey", ShareView.StateRepo.Add(state));
            return intent;
        }
    }

    /// <summary>
    ///     Generic class to share states between activities. When this class gets replaced with an improved implementation
    ///     we should just change this file.
    /// </summary>
    internal class ActivityStateRepository<T> where T : Java.Lang.Object
    {
        /// <summary>
        /// The key is a random non-negative int in string form. It is redrawn until it is unused,
        /// so a new entry never overwrites an existing one.
        /// </summary>
        public string Add(T state)
        {
            var key = rand.Next().ToString();
            while (states.ContainsKey(key))
            {
                key = rand.Next().ToString();
            }

            states[key] = state;
            return key;
        }

        /// <summary>
        /// Removes as it returns, so each key yields its state once. An unknown or already used key
        /// gives null.
        /// </summary>
        public T Remove(string key)
        {
            if (states.ContainsKey(key))
            {
                var state = states[key];
                states.Remove(key);
                return state;
            }

            return default(T);
        }

        private readonly Random rand = new Random();
        private readonly Dictionary<string, T> states = new Dictionary<string, T>();
    }
}
