/*
 * Checks the business-layer service clients against the TestServer fixture. Its Respond function
 * picks the status and body for each request, and the fixture records the method, raw URL, body
 * and headers it received. Most tests set Respond, call one service, then assert on what was sent
 * and on how the answer became a result object. All tests in the class share one fixture
 * (IClassFixture), so each test sets its own Respond. The one test that redirects the clients with
 * PointAt restores the fixture's Uri in a finally.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business2;
using IProductService = IXTADOR.IxneLio.Shared.Business.IProductService;
using Xunit;

namespace Business.Tests
{
    public class ServiceTests : IClassFixture<TestServer>
    {
        private readonly TestServer server;

        public ServiceTests(TestServer server)
        {
            this.server = server;
        }

        [Fact]
        public async Task SuccessBodyBecomesResultWithStatusZero()
        {
            // A StatusCode of 0 means success. The RawUrl assertion also shows that the email
            // address goes into the query as it is.
            server.Respond = url => (200, "{\"isValid\":true}");

            var result = await new UserService().ValidateEmail("kid@example.org");

            Assert.Equal(0, result.StatusCode);
            Assert.True(result.isValid);
            Assert.Equal("GET", server.Method);
            Assert.Equal("/api/checkemail?email=kid@example.org", server.RawUrl);
        }

        /// <summary>
        /// Each row gives an HTTP status and body and the StatusCode the client must report. A 400
        /// with body InvalidPassword gives 3, but the same word sent as a JSON string gives 12. An
        /// empty body is mapped by status alone: 401 gives 13 and 500 gives 6. A 404 gives -1, and
        /// a 200 whose body cannot be read gives 20.
        /// </summary>
        [Theory]
        [InlineData(400, "InvalidPassword", 3)]
        [InlineData(400, "EmailExists", 4)]
        [InlineData(400, "UsernameExists", 4)]
        [InlineData(400, "NicknameExists", 11)]
        [InlineData(400, "\"InvalidPassword\"", 12)]
        [InlineData(401, "IncorrectPassword", 2)]
        [InlineData(401, "", 13)]
        [InlineData(403, "UserUowId", 16)]
        [InlineData(403, "", 13)]
        [InlineData(498, "", 21)]
        [InlineData(500, "PurchaseAlreadySold", 7)]
        [InlineData(500, "", 6)]
        [InlineData(404, "", -1)]
        [InlineData(200, "not json", 20)]
        [InlineData(200, "", 20)]
        public async Task ResponseMapsToStatusCode(int status, string body, int expected)
        {
            server.Respond = url => (status, body);

            var result = await new UserService().ValidateName("Lio");

            Assert.Equal(expected, result.StatusCode);
        }

        [Fact]
        public async Task UnreachableServerGivesStatusFive()
        {
            // Port 0 lets the operating system choose a free port. Stopping the listener at once
            // leaves a port known to be closed, so the request cannot connect.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            var closedPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            server.PointAt($"http://127.0.0.1:{closedPort}/");
            try
            {
                var result = await new UserService().ValidateName("Lio");

                Assert.Equal(5, result.StatusCode);
            }
            finally
            {
                // Points the clients back at the fixture's own address for the other tests in the
                // class.
                server.PointAt(server.Uri);
            }
        }

        /// <summary>
        /// Paging parameters go out only when asked for. With skip and take both 0 the query holds
        /// just the level. With skip 10 and take 0, both are sent.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "/api/highscorelist?level=5")]
        [InlineData(10, 0, "/api/highscorelist?level=5&skip=10&take=0")]
        public async Task HighscoreListSendsPagingOnlyWhenAsked(int skip, int take, string expectedUrl)
        {
            server.Respond = url => (200, "{\"HighscoreList\":[{\"Name\":\"Lio\",\"Points\":42}]}");

            var result = await new HighScoreService().GetHighscoreListAsync(5, skip, take);

            Assert.Equal(expectedUrl, server.RawUrl);
            Assert.Equal(42, result.HighscoreList[0].Points);
        }

        [Fact]
        public async Task LoginSendsAppHeadersAndAddsTokenOnlyOnSuccess()
        {
            var users = new UserService();

            // A login answered without a token does not count and leaves the headers as they were.
            server.Respond = url => (200, "{\"AuthId\":\"a1\",\"AuthToken\":\"\"}");
            var failed = await users.LoginBasicAccountAsync("kid@example.org", "secret");
            Assert.False(failed.IsLoggedIn);
            Assert.Equal("POST", server.Method);
            Assert.Equal("/login/basic", server.RawUrl);
            Assert.Contains("\"Password\":\"secret\"", server.Body);
            Assert.Equal("Basic local-app-key", server.Headers["Authorization"]);
            Assert.Equal("1.5.0", server.Headers["apiVersion"]);
            Assert.Equal("1", server.Headers["platformid"]);
            Assert.Equal("zendelin", server.Headers["clientapp"]);
            // The login request itself carries only the app headers and no auth token.
            Assert.Null(server.Headers["X-ZUMO-AUTH"]);

            server.Respond = url => (200, "{\"AuthId\":\"a1\",\"AuthToken\":\"t0k3n\",\"GameCenterUserId\":\"u1\",\"Name\":\"Lio\"}");
            var login = await users.LoginBasicAccountAsync("kid@example.org", "secret");
            Assert.True(login.IsLoggedIn);
            Assert.Equal("u1", login.GameCenterUserId);
            Assert.Equal("Lio", login.Nickname);

            // After the successful login, a later request from the same client must carry the
            // token in X-ZUMO-AUTH and still keep the app key.
            server.Respond = url => (200, "{}");
            await users.CheckService();
            Assert.Equal("t0k3n", server.Headers["X-ZUMO-AUTH"]);
            Assert.Equal("Basic local-app-key", server.Headers["Authorization"]);
        }

        [Fact]
        public async Task ApplicationSettingsFallBackOnTheLastGoodAnswer()
        {
            IProductService products = new ProductService();
            server.Respond = url => (200, "{\"Levels\":[{\"LevelId\":4,\"hintPrice\":2}],\"Products\":[{\"id\":\"gold\",\"productTypeId\":1,\"price\":5}]}");

            // The request body must show the empty country code sent as DEFAULT and must carry the
            // getLevels entry. The numeric productTypeId 1 must be read as ProductTypes.Gold.
            var first = await products.GetApplicationSettings("u1", "", true, "");

            Assert.Equal("/api/applicationsettings", server.RawUrl);
            Assert.Contains("\"countryCode\":\"DEFAULT\"", server.Body);
            Assert.Contains("\"getLevels\":\"getLevels\"", server.Body);
            Assert.Equal(ProductTypes.Gold, first.Products[0].ProductType);

            // The second call gets a 500, yet the result still reports StatusCode 0 and holds the
            // levels and products from the first answer.
            server.Respond = url => (500, "");
            var second = await products.GetApplicationSettings("u1", "DEFAULT", true, "");

            Assert.Equal(0, second.StatusCode);
            Assert.Equal(2, second.Levels[0].hintPrice);
            Assert.Equal(5, second.Products[0].Price);
        }

        [Fact]
        public async Task FinishedGameResultIsCopiedFromInfo()
        {
            // Points and rating are read from the nested info and rating objects. A body with no
            // achievements must give an empty list, not null.
            server.Respond = url => (200, "{\"info\":{\"Id\":\"p1\",\"Points\":30},\"rating\":{\"rating\":1210}}");

            var result = await new PointTransactionService().RegisterPointTransactionFromFinishedGame(new GameInfo(true) { Level = 6 });

            Assert.Equal("/api/pointtransaction", server.RawUrl);
            Assert.Contains("\"Level\":6", server.Body);
            Assert.Equal(0, result.StatusCode);
            Assert.Equal(30, result.PointsTransactionResult.Points);
            Assert.Equal(1210, result.Rating.Rating);
            Assert.Empty(result.Achievements);
        }

        [Fact]
        public async Task EventWithoutCountriesIsAvailableNowhere()
        {
            // An event whose answer has no country list is available in no country, yet the rules
            // for that country still allow ads.
            server.Respond = url => (200, "{\"userEvents\":[{\"id\":\"cup\",\"participating\":false}]}");

            var result = await new EventService().UserEvents();

            Assert.Empty(result.AvailableEvents("NOR"));
            Assert.True(result.EventRules("NOR").allowAds);
        }

        [Fact]
        public async Task AFollowRequestInTheBellKeepsItsNotificationType()
        {
            // A notificationType of 2 must map to PendingRequest, and a reciprocatedStatus of 1 to
            // PendingApproval.
            server.Respond = url => (200, "{\"notifications\":[{\"notificationType\":2,\"userId\":\"u2\",\"status\":0,\"reciprocatedStatus\":1}]}");

            var result = await new SocialBellService().Notifications();

            Assert.Equal(NotificationType.PendingRequest, result.Notifications[0].NotificationType);
            Assert.Equal(UserConnectionStatus.PendingApproval, result.Notifications[0].ReciprocatedStatus);
        }

        [Fact]
        public async Task VideoStorageIsAskedForTheNamedFile()
        {
            // Respond is not set here, so only the URL of the request is checked, whatever answer
            // the fixture still holds.
            await new VideoStorageService().GetVideoStorageAsync("beginner_03.mp4");

            Assert.Equal("/api/videostorage?fileName=beginner_03.mp4", server.RawUrl);
        }

        [Fact]
        public async Task ATrophyTheServerRefusesToStoreIsNotReportedAsStored()
        {
            // Requests whose URL contains usertrophies get an empty trophy list, and every other
            // request gets a 500. The update must then report status 6 and no stored trophies.
            server.Respond = url => url.Contains("usertrophies") ? (200, "{\"trophies\":[]}") : (500, "");

            var result = await new TrophyService().UpdateTrophies("u1", new List<Trophy> { new Trophy { UserId = "u1", Months = 60, Result = 3 } });

            Assert.Equal(6, result.StatusCode);
            Assert.Empty(result.Trophies);
        }
    }
}
