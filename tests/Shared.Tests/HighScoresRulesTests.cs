using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// Answers each request with the body given for its path.
    /// </summary>
    public class AnsweringHandler : HttpMessageHandler
    {
        /// <summary>
        /// Maps a request's absolute path to the response body.
        /// </summary>
        private readonly Func<string, string> answer;

        public AnsweringHandler(Func<string, string> answer) { this.answer = answer; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Always 200 OK with JSON content; the query string plays no part in choosing the
            // body.
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(answer(request.RequestUri.AbsolutePath), Encoding.UTF8, "application/json") });
        }
    }

    /// <summary>
    /// The platform's image sizing: the URL as it is.
    /// </summary>
    public class PlainDeviceUserManager : IDeviceUserManager
    {
        public string GetUserCountry() { return "NO"; }
        /// <summary>
        /// Image URLs come back unchanged, so they compare equal to the server's.
        /// </summary>
        public string GetImageResizedUrl(string url, int dpWidth, int dpHeight) { return url; }
    }

    public class SignedOutChallengeProvider : MvxNotifyPropertyChanged, IOnlineChallengeProvider
    {
        public SignedOutChallengeProvider(IAuthenticationContext authenticationContext)
        {
            // Only the authentication context is supplied; every other dependency is null.
            CurrentChallenge = new OnlineChallange(null, null, null, authenticationContext, null, null);
        }

        public IOnlineChallenge CurrentChallenge { get; }
    }

    /// <summary>
    /// Keeps what it was sent and answers with the server's list.
    /// </summary>
    public class AnsweringTrophiesService : ITrophiesSynchronizationService
    {
        /// <summary>
        /// The list from the latest call, replaced on each call and null until the first one.
        /// </summary>
        public List<Trophy> Sent;
        public List<Trophy> Answer = new List<Trophy>();

        /// <summary>
        /// Returns the same Answer list object on every call.
        /// </summary>
        public Task<List<Trophy>> SynchronizeTrophiesAsync(List<Trophy> trophies) { Sent = trophies; return Task.FromResult(Answer); }
    }

    public class OnlineStatus : INetworkConnectionStatusProvider
    {
        public bool IsNetworkAvailable() { return true; }
    }

    public class SwitchableNetwork : INetworkConnectionStatusProvider
    {
        public bool Online = true;

        public bool IsNetworkAvailable() { return Online; }
    }

    /// <summary>
    /// Keeps the games it was sent and credits each at once, or, while Hold is set, when Hold is
    /// completed.
    /// </summary>
    public class CountingPointTransactions : IPointTransactionService
    {
        /// <summary>
        /// Every game received, in arrival order.
        /// </summary>
        public List<GameInfo> Sent = new List<GameInfo>();
        public TaskCompletionSource<bool> Hold;

        public async Task<PointTransactionResult> RegisterPointTransactionFromFinishedGame(GameInfo gameInfo)
        {
            Sent.Add(gameInfo);
            // Hold is taken and cleared before awaiting, so only the first call after it is set
            // waits and later calls return at once. In the second sync test, the sync's send of
            // the offline game waits while the newly submitted game goes straight through.
            var hold = Hold;
            Hold = null;
            if (hold != null)
                await hold.Task;
            return new PointTransactionResult { PointsTransactionResult = new PointsTransaction() };
        }

        /// <summary>
        /// Throws if the sharing path is ever used.
        /// </summary>
        public Task<PointTransactionResult> RegisterPointTransactionFromSharing(ShareGameInfo gameInfo) { throw new NotSupportedException(); }
    }

    public class HighScoresRulesTests
    {
        private readonly IAuthenticationContext authentication;
        private readonly IResourceHandler texts;

        public HighScoresRulesTests()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            // Nobody is signed in until GameCenter signs someone in.
            authentication = new AuthenticationContext(new MemoryKeyValueStore());
            // Registered after SharedApp.Start, which resets the container, so objects resolved
            // later receive these instances.
            Mvx.RegisterSingleton<IAuthenticationContext>(authentication);
            Mvx.RegisterSingleton<IDeviceUserManager>(new PlainDeviceUserManager());
            Mvx.RegisterSingleton<IOnlineChallengeProvider>(new SignedOutChallengeProvider(authentication));
            texts = Mvx.Resolve<IResourceHandler>();
        }

        private IHighScoresService Answering(string path, string body)
        {
            // Swaps the HTTP client on the HighScoreService singleton; any path other than the
            // given one answers an empty JSON object.
            Mvx.Resolve<HighScoreService>().client = new HttpClient(new AnsweringHandler(p => p == path ? body : "{}"));
            // Builds a new provider with the registered services on every call.
            return Mvx.IocConstruct<HighScoresProvider>();
        }

        [Fact]
        public async Task PlayersOfALevelAreNumberedInTheServerOrderUnderTheAgeHeader()
        {
            // The server sends Ben with 1800 points, then Anna with 900.
            var scores = Answering("/api/highscorelist", "{\"highscoreList\":[" +
                "{\"id\":\"b\",\"name\":\"Ben\",\"level\":9,\"points\":1800}," +
                "{\"id\":\"a\",\"name\":\"Anna\",\"level\":9,\"points\":900}]}");

            var items = await scores.GetHighScorePlayersItems(9);

            // The first row is the header, titled with age 9 in years.
            Assert.Equal(HighScoreRowType.Header, items[0].RowType);
            Assert.Equal(string.Format(texts.GetString("TopPlayers"), RallaraAge.FromYears(9).ToDisplayString()), items[0].Title);
            Assert.Equal(new[] { "Ben", "Anna" }, items.Skip(1).Select(i => i.Title));
            // Ranks are numbered from the server's order, starting at 1.
            Assert.Equal(new[] { 1, 2 }, items.Skip(1).Select(i => i.Value));
            // Only the first player is the champion.
            Assert.Equal(new[] { HighScoreRowType.Champion, HighScoreRowType.OtherChampions }, items.Skip(1).Select(i => i.RowType));
            // Points use the current culture's N0 grouping followed by the short points label.
            Assert.Equal(string.Format("{0} {1}", 1800.ToString("N0"), texts.GetString("PointsShort")), items[1].Points);
        }

        [Fact]
        public async Task OverviewListsEachLevelWithItsChampionUnderTheRallaraHeader()
        {
            // The overview uses the keys userId and point, where the player list uses id and
            // points.
            var scores = Answering("/api/highscorelistoverview", "{\"highscoreLevelTopScoreList\":[" +
                "{\"userId\":\"a\",\"name\":\"Anna\",\"level\":5,\"point\":500}," +
                "{\"userId\":\"b\",\"name\":\"Ben\",\"level\":9,\"point\":1800}]}");

            var items = await scores.GetHighScoreItems();
            // The level rows are taken from those after this header; rows before it are not
            // checked.
            var header = items.Single(i => i.Title == texts.GetString("TopAgainstRallara"));
            var levels = items.Skip(items.IndexOf(header) + 1).ToList();

            Assert.Equal(new[] { 5, 9 }, levels.Select(i => i.Value));
            Assert.All(levels, i => Assert.Equal(HighScoreRowType.RallaraAge, i.RowType));
            // The title shows the level number, 9, and the subtitle shows the champion's name.
            Assert.Equal(string.Format(texts.GetString("RallaraLevel"), 9), levels[1].Title);
            Assert.Equal("Ben", levels[1].SubTitle);
            Assert.Equal(string.Format(texts.GetString("Champion"), 1800.ToString("N0")), levels[1].Points);
        }

        private UserGameCenter GameCenter(CountingPointTransactions points, SwitchableNetwork network)
        {
            // Signs in synchronously on the shared context before the center is built, so the
            // center starts with a signed-in user.
            authentication.SignIn(new BasicUserIdentity("u1", "basic:u1", "token", "u1@example.com", "password1", DateTime.UtcNow.AddDays(1))).Wait();
            // Fresh storage, so no queued games carry over from another test.
            return new UserGameCenter(points, network, authentication, new DataStorage(new MemoryKeyValueStore()));
        }

        [Fact]
        public async Task AnEventOnlyGameDoesNotKeepTheGamesPlayedOfflineAfterItFromBeingSent()
        {
            var points = new CountingPointTransactions();
            // Starts offline, so both submissions are queued.
            var network = new SwitchableNetwork { Online = false };
            var center = GameCenter(points, network);
            var offline = new GameInfo { Level = 5 };

            await center.SubmitGame("e", new GameInfo { OnlyAnEventGame = true });
            await center.SubmitGame("g", offline);
            network.Online = true;
            // Only the regular game reaches the point service: the event-only game is not sent,
            // and it does not stop the game queued after it.
            await center.SyncAsync();

            Assert.Same(offline, Assert.Single(points.Sent));
        }

        [Fact]
        public async Task AGameTheSyncIsSendingIsNotSentAgainWhenANewGameIsSubmitted()
        {
            var points = new CountingPointTransactions();
            var network = new SwitchableNetwork { Online = false };
            var center = GameCenter(points, network);
            var offline = new GameInfo { Level = 5 };
            await center.SubmitGame("a", offline);

            network.Online = true;
            // Hold is set before the sync starts, so the sync's send of the offline game stays
            // pending.
            var hold = points.Hold = new TaskCompletionSource<bool>();
            var sync = center.SyncAsync();
            var played = new GameInfo { Level = 6 };
            // Submitted while the sync is still in flight.
            await center.SubmitGame("b", played);
            hold.SetResult(true);
            await sync;

            // Each game is sent once, offline first; sending the offline game again would add a
            // third entry.
            Assert.Equal(new[] { offline, played }, points.Sent);
        }

        [Fact]
        public async Task GuestStatisticsAskToLogInAndOfferNoSocialFigures()
        {
            // The statistics screen for whoever is signed in, which here is nobody, with most
            // collaborators null.
            var statistics = new MyStatisticsViewModel(Mvx.Resolve<IGameStatsService>(), authentication, Mvx.Resolve<IOnlineChallengeProvider>(),
                null, new DialogCallbackService(), null, Literal.Empty, null, null);

            await statistics.UpdateStatistics(statistics.UserId);

            // The action text is checked by its resource key.
            Assert.Equal("LogInRegisterFree", statistics.AccountActionText.Key);
            Assert.Equal(texts.GetString("GetYourProfile"), statistics.DisplayName);
            // The achievements and rating commands are disabled for a guest.
            Assert.False(statistics.AchievementsCommand.CanExecute(null));
            Assert.False(statistics.RatingCommand.CanExecute(null));
        }

        [Fact]
        public async Task AWinReplacesADefeatAndStaysAWinWhenTheServerHasTheDefeat()
        {
            var server = new AnsweringTrophiesService();
            var trophies = new TrophiesStore(new DataStorage(new MemoryKeyValueStore()), server, new OnlineStatus());

            // The second call for the same user and 60 months replaces the first rather than
            // adding a second trophy.
            trophies.AddOrUpdate("u1", new RallaraAge(60), TrophyKind.Defeat);
            trophies.AddOrUpdate("u1", new RallaraAge(60), TrophyKind.Victory);
            // The server holds a trophy for the same user and months with Result 2.
            server.Answer.Add(new Trophy { Id = "t1", UserId = "u1", Months = 60, Result = 2 });
            await trophies.SyncAsync();

            // The single trophy sent carries Result 3, and after the merge the one local trophy is
            // still a Victory.
            Assert.Equal(3, Assert.Single(server.Sent).Result);
            Assert.Equal(TrophyKind.Victory, Assert.Single(trophies.GetAll()).Kind);
        }
    }
}
