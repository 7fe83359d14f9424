/*
 * Seeds players and finished games on the game server, then checks that the app's high-score and
 * statistics screens show them. Player registers and logs in on its own HttpClient carrying the
 * returned token. Report sends a game result through the app's PointTransactionService using that
 * client, so the app's own session is left alone. Before a screen is opened, its cached lists are
 * removed from the app's cache by key prefix, so the app fetches them anew.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.Cache;
using Newtonsoft.Json.Linq;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class HighScoresTests
    {
        /// <summary>
        /// Level 9 is the level played. Win and Draw are result types for GameInfo. An archived win
        /// is expected to show 100 * Level = 900 points.
        /// </summary>
        private const int Level = 9, Win = 3, Draw = 2;

        private readonly AppFixture app;

        public HighScoresTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public async Task HighScoresOfALevelRankBothPlayers()
        {
            // One tag is shared by both names so the test can find its own two rows among earlier
            // runs' players.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            var anna = await Player("anna" + tag);
            var ben = await Player("ben" + tag);
            await Report(anna, Level, Win);
            await Report(ben, Level, Win);
            // Ben gets a draw on top of the same win as Anna; the test expects Ben listed above
            // Anna.
            await Report(ben, Level, Draw);

            app.Home();
            // The lists stay cached for 30 minutes; they are asked for anew, as after that time.
            var cache = Mvx.Resolve<ICacheProvider>();
            // ToList takes a copy of the keys first, so removing entries does not change the
            // collection being looped over.
            foreach (var key in cache.Keys().ToList())
                if (key.ToString().StartsWith("HighScore-"))
                    cache.Remove(key);

            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            app.Host.Pick("social_community_viewpager", 1);
            app.Host.Pump();
            var overview = app.Host.Screen();
            // Finds the row titled "Level 9" in the overview dump and captures its list index. For
            // example, a row starting "[3] ..." makes the next step pick item 3.
            var row = Regex.Match(overview, @"\[(\d+)\] \S+ \S+\s+#biv_highScores_title TextView ""Level " + Level + @"""");
            Assert.True(row.Success, overview);

            app.Host.Pick("highscores_listview", int.Parse(row.Groups[1].Value));
            app.Host.Pump();
            var players = app.Host.Screen();

            Assert.Contains("HighScoresPlayersListView", players);
            // Compares positions in the dump. first > 0 also requires Ben to be there at all,
            // because IndexOf returns -1 when the text is missing.
            var first = players.IndexOf("\"ben" + tag + "\"", StringComparison.Ordinal);
            var second = players.IndexOf("\"anna" + tag + "\"", StringComparison.Ordinal);
            Assert.True(first > 0 && second > first, players);
            Assert.Empty(app.Host.Errors);
            app.Home();
        }

        [Fact]
        public async Task AnEndedEventThePlayerJoinedOpensFromTheArchiveWithItsPoints()
        {
            var name = "cup" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var player = await Player(name);
            (await player.PostAsync("api/joinevent", Json(new JObject { ["id"] = "school-cup" }))).EnsureSuccessStatusCode();
            await Report(player, Level, Win);
            // Moving the shared School Cup's end to now turns it into an ended event for the
            // archive. The finally block puts the old end back for the other tests.
            var cup = GameServer.Events.Find("school-cup");
            var end = cup.End;
            cup.End = DateTime.UtcNow;
            try
            {
                if (!app.Home().Contains("#btn_homeView_login Button \"Log in\""))
                    app.LogOut();
                // Logs in with the player's server credentials: the ".org" address and "secret123"
                // set in Player.
                app.LogIn(name + "@example.org", "secret123");
                app.Home();
                var cache = Mvx.Resolve<ICacheProvider>();
                foreach (var key in cache.Keys().ToList())
                    if (key.ToString().StartsWith("Statistics-"))
                        cache.Remove(key);

                app.Host.Tap("btn_homeView_highScores");
                var statistics = app.WaitFor("\"School Cup\"");
                Assert.Contains("#biv_highScores_title TextView \"School Cup\"", statistics);
                app.Host.Pick("lv_statistics_archive", 1);
                // Waits for the archive entry to show 900 points for the one win at level 9.
                var archive = app.WaitFor("#tv_statistics_points TextView \"" + 100 * Level + "\"");
                Assert.Contains("#tv_archiveStatistics_name TextView \"School Cup\"", archive);
                Assert.Contains("#tv_statistics_points TextView \"" + 100 * Level + "\"", archive);
                Assert.Empty(app.Host.Errors);
                app.Host.Tap("btn_archiveStatistics_back");
            }
            finally
            {
                cup.End = end;
            }
            app.LogOut();
        }

        /// <summary>
        /// Registers a player and signs in on a client of its own, so the app's session stays as
        /// it is; the nickname is the name.
        /// </summary>
        private static async Task<HttpClient> Player(string name)
        {
            // Port 5080 is the address the fixture waits on before starting the app.
            var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:5080/") };
            client.DefaultRequestHeaders.Add("Authorization", "Basic " + GameServer.Program.DefaultAppKey);
            var account = new JObject { ["username"] = name + "@example.org", ["email"] = name + "@example.org", ["password"] = "secret123", ["name"] = name };
            (await client.PostAsync("register/basic", Json(account))).EnsureSuccessStatusCode();
            var login = await client.PostAsync("login/basic", Json(new JObject { ["username"] = account["username"], ["password"] = account["password"] }));
            // The authToken from the login response goes into the X-ZUMO-AUTH header, so every
            // later call is made as this player.
            client.DefaultRequestHeaders.Add("X-ZUMO-AUTH", (string)JObject.Parse(await login.Content.ReadAsStringAsync())["authToken"]);
            return client;
        }

        /// <summary>
        /// Reports a finished game as the game-over path does, through the app's point transaction
        /// service.
        /// </summary>
        private static async Task Report(HttpClient player, int level, int result)
        {
            // The service is given the player's client, so the transaction is posted as that
            // player instead of the app's signed-in user.
            var service = new PointTransactionService { client = player };
            // Months is derived from the level: level 9 gives 108.
            var reported = await service.RegisterPointTransactionFromFinishedGame(new GameInfo(true) { Level = level, Months = level * 12, ResultType = result, TransactionType = 1, Moves = 20 });
            Assert.Equal(0, reported.StatusCode);
        }

        private static StringContent Json(JObject body)
        {
            return new StringContent(body.ToString(), Encoding.UTF8, "application/json");
        }
    }
}
