// Stand-in for Xamarin.Social and Xamarin.Auth: accounts are kept in memory (none at first), the sign-in screen signs in
// at once with a local account (the device user's), shares are recorded without posting anywhere, and a request answers
// what the local account it is signed with knows of itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Xamarin.Auth;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account(string username, IDictionary<string, string> properties) { Username = username; Properties = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties); }
        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; }
    }
    public class Request
    {
        public Request(string method, Uri url, IDictionary<string, string> parameters = null, Account account = null) { Method = method; Url = url; Parameters = parameters ?? new Dictionary<string, string>(); Account = account; }
        public string Method { get; } public Uri Url { get; } public IDictionary<string, string> Parameters { get; } public Account Account { get; set; }
        public virtual Task<Response> GetResponseAsync() => GetResponseAsync(CancellationToken.None);
        /// <summary>
        /// The method, URL, parameters and cancellation token are ignored here, while Xamarin.Auth
        /// sends the HTTP request signed with the account.
        /// </summary>
        public virtual Task<Response> GetResponseAsync(CancellationToken cancellationToken) => Task.FromResult(new Response(System.Text.Json.JsonSerializer.Serialize(Account?.Properties ?? new Dictionary<string, string>())));
    }
    public class OAuth2Request : Request { public OAuth2Request(string method, Uri url, IDictionary<string, string> parameters, Account account) : base(method, url, parameters, account) { } }
    public class Response : IDisposable
    {
        readonly string text;
        public Response(string text) { this.text = text ?? ""; }
        public string GetResponseText() => text;
        /// <summary>
        /// Empty here, while Xamarin.Auth's response releases the HTTP response beneath it.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Xamarin.Social
{
    /// <summary>
    /// Xamarin.Social's ShareResult also has Cancelled; only Done exists in this stub.
    /// </summary>
    public enum ShareResult { Done }
    public class ImageData
    {
        public ImageData(Bitmap image) { Image = image; }
        public Bitmap Image { get; }
    }
    public class Item
    {
        public Item() { }
        public string Text { get; set; }
        public List<ImageData> Images { get; set; } = new List<ImageData>();
        public List<Uri> Links { get; set; } = new List<Uri>();
    }
    public abstract class Service
    {
        static readonly Dictionary<string, List<Account>> store = new Dictionary<string, List<Account>>();
        /// <summary>Items shared through any service, as (service title, item, account).</summary>
        public static List<(string service, Item item, Account account)> Shared { get; } = new List<(string, Item, Account)>();
        public string ServiceId { get; protected set; } public string Title { get; protected set; }
        List<Account> Accounts { get { lock (store) { if (!store.TryGetValue(ServiceId, out var l)) store[ServiceId] = l = new List<Account>(); return l; } } }
        public virtual Task<IEnumerable<Account>> GetAccountsAsync(Context context) => Task.FromResult<IEnumerable<Account>>(Accounts.ToList());
        public virtual void SaveAccount(Context context, Account account) { var l = Accounts; l.RemoveAll(a => a.Username == account.Username); l.Add(account); }
        /// <summary>An intent for the sign-in screen, which completes with a local account: the service names it
        /// (GetUsernameAsync), it is saved and handed to the callback.</summary>
        public virtual Intent GetAuthenticateUI(Context context, Action<Account> callback) =>
            new Intent(context, typeof(AuthenticatorActivity)).PutExtra("service", ServiceId).PutExtra("key", AuthenticatorActivity.Add(() => Authenticate(context, callback)));
        async void Authenticate(Context context, Action<Account> callback)
        {
            var properties = new Dictionary<string, string> { ["access_token"] = Guid.NewGuid().ToString("N"), ["username"] = Environment.UserName };
            var account = new Account(await GetUsernameAsync(properties), properties);
            SaveAccount(context, account);
            callback?.Invoke(account);
        }
        /// <summary>
        /// This stub returns a plain send intent carrying only the text: images and links are
        /// dropped and completionHandler is never called, while Xamarin.Social's share screen posts
        /// the item and reports the result through that handler.
        /// </summary>
        public virtual Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler) => new Intent(Intent.ActionSend).PutExtra(Intent.ExtraText, item?.Text);
        public virtual Task ShareItemAsync(Item item, Account account, CancellationToken cancellationToken = default) { lock (Shared) Shared.Add((Title, item, account)); return Task.CompletedTask; }
        public virtual Request CreateRequest(string method, Uri url, Account account) => new Request(method, url, null, account);
        /// <summary>
        /// Xamarin.Social's services ask their own API for the name; here it is read from the
        /// username property, and is empty when that is missing.
        /// </summary>
        protected virtual Task<string> GetUsernameAsync(IDictionary<string, string> accountProperties) => Task.FromResult(accountProperties != null && accountProperties.TryGetValue("username", out var u) ? u : "");
    }
    public abstract class OAuth1Service : Service
    {
        public string ConsumerKey { get; set; } public string ConsumerSecret { get; set; } public Uri CallbackUrl { get; set; }
    }
    public abstract class OAuth2Service : Service
    {
        public string ClientId { get; set; }
        public override Request CreateRequest(string method, Uri url, Account account) => new OAuth2Request(method, url, null, account);
    }
}

namespace Xamarin.Social
{
    /// <summary>The sign-in screen: it signs in as soon as it is created and closes.</summary>
    public class AuthenticatorActivity : Activity
    {
        static readonly Dictionary<string, Action> pending = new Dictionary<string, Action>();
        internal static string Add(Action signIn) { var key = Guid.NewGuid().ToString("N"); lock (pending) pending[key] = signIn; return key; }
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Action signIn;
            lock (pending) pending.Remove(Intent.Extras?.GetString("key") ?? "", out signIn);
            Finish();
            signIn?.Invoke();
        }
    }
}

namespace Xamarin.Social.Services
{
    public class FacebookService : OAuth2Service { public FacebookService() { ServiceId = Title = "Facebook"; } }
    public class TwitterService : OAuth1Service { public TwitterService() { ServiceId = Title = "Twitter"; } }
}
