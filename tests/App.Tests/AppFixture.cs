using System;
using System.IO;
using System.Net.Sockets;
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

        public void Dispose() => Host.Dispose();
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture> { }
}
