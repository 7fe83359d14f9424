using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using Xunit;

// One app on one host for the whole run, as on a device; the tests take turns with it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// Starts the game server stand-in on the address the app's configuration names, then the app
    /// on the Android host, as the start script does.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public Host Host { get; } = new Host { Out = TextWriter.Null };

        public AppFixture()
        {
            Task.Run(() => GameServer.Program.Main(new string[0]));
            for (int i = 0; i < 100 && !ServerListens(); i++)
                Thread.Sleep(100);
            Host.Start(typeof(IXTADOR.IxneLio.Android.SplashScreen).Assembly);
            Host.Pump();
        }

        static bool ServerListens()
        {
            try { using (new TcpClient("127.0.0.1", 5080)) return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>
        /// Goes back until the home menu shows.
        /// </summary>
        public string Home()
        {
            for (int i = 0; i < 10 && !Host.Screen().Contains("#btn_homeView_playMe"); i++)
            {
                Host.Back();
                Host.Pump();
            }
            return Host.Screen();
        }

        /// <summary>
        /// Goes home and closes the what's-new wizard that the first start (or a login) brings up
        /// over the home screen half a second after it.
        /// </summary>
        public void HomeWithoutWhatsNew()
        {
            Home();
            Thread.Sleep(700);
            Host.Pump();
            if (Host.Screen().Contains("WhatsNew"))
                Host.Back();
        }

        /// <summary>
        /// Pumps until the screen shows the text (dialogs and lists come up after a delay).
        /// </summary>
        public string WaitFor(string text)
        {
            for (int i = 0; i < 50 && !Host.Screen().Contains(text); i++)
            {
                Thread.Sleep(100);
                Host.Pump();
            }
            return Host.Screen();
        }

        /// <summary>
        /// Posts a JSON body to the game server with the app's key, as the app's clients do.
        /// </summary>
        public static HttpResponseMessage Post(string path, string body)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + GameServer.Program.DefaultAppKey);
                return client.PostAsync(GameServer.Program.DefaultUrl + path, new StringContent(body, Encoding.UTF8, "application/json")).Result;
            }
        }

        /// <summary>
        /// Registers a player on the server with the password "password1".
        /// </summary>
        public static void Register(string email, string nickname, string countryCode = null)
        {
            var country = countryCode == null ? "" : ",\"countryCode\":\"" + countryCode + "\"";
            var body = "{\"username\":\"" + email + "\",\"email\":\"" + email + "\",\"password\":\"password1\",\"name\":\"" + nickname + "\"" + country + "}";
            Assert.True(Post("/register/basic", body).IsSuccessStatusCode);
        }

        /// <summary>
        /// Logs in with the home screen's login button.
        /// </summary>
        public void LogIn(string email, string password = "password1")
        {
            Host.Tap("btn_homeView_login");
            Host.Type("login_username", email);
            Host.Type("login_password", password);
            Host.Tap("btn_login_loginBasic");
        }

        /// <summary>
        /// Logs out in the settings and returns the screen with the app's alert.
        /// </summary>
        public string LogOut()
        {
            Home();
            Host.Tap("btn_homeView_settings");
            Host.Tap("ll_settings_logout");
            Host.Pump();
            var alert = Host.Screen();
            Host.Tap("btn_alertView_ok");
            Host.Pump();
            Assert.Contains("#btn_homeView_login Button \"Log in\"", Home());
            return alert;
        }

        public void Dispose() => Host.Dispose();
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
