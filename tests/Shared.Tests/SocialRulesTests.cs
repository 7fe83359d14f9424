/*
 * Tests for the player search and the follow counts, each building the social stack in memory.
 * Search wires the real search view model, cache and connection service to an HTTP handler that
 * records every requested path and answers with a fixed list of players. Run drives a search and
 * polls the view model until it shows an outcome. The block test skips the view model: it seeds
 * cached game stats, then blocks through a canned service, so only the cache's bookkeeping runs.
 * The last test checks that the completed-achievements command opens no view before the list is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Views;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The platform's keyboard and sharing: nothing to do here.
    /// </summary>
    public class QuietDeviceActions : IDeviceActionsService
    {
        public void OpenBrowser(string url) { }
        public void HideKeyboard() { }
        public void ShowKeyboard() { }
        public void ShareImage(byte[] imageData, string fileName) { }
    }

    /// <summary>
    /// The server answering a block of a player who followed the signed-in one.
    /// </summary>
    public class BlockingFollowerSocials : ISocialsService
    {
        /// <summary>
        /// Only Block gives an answer; the other members return a null task, so any test that
        /// reaches and awaits one of them throws.
        /// </summary>
        public Task<UserConnectionsResult> Search(string searchText) { return null; }
        public Task<DictionaryUserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId = null) { return null; }
        public Task<DictionaryUserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null) { return null; }
        public Task<DictionaryUserConnectionsResult> GetSuggestions() { return null; }
        public Task<ConnectionStatusRequestResult> RequestFollow(string requestedUserId, UserConnectionResult userConnection) { return null; }
        public Task<ConnectionStatusRequestResult> Unfollow(string requestedUserId) { return null; }
        public Task<ConnectionStatusRequestResult> AcceptFollow(string requestedUserId) { return null; }
        public Task<ConnectionStatusRequestResult> DeclineFollow(string requestedUserId) { return null; }
        public Task<ConnectionStatusRequestResult> UnBlock(string requestedUserId) { return null; }

        public Task<ConnectionStatusRequestResult> Block(string requestedUserId)
        {
            // The cache acts on previousStatus Follower: it lowers the blocker's cached follower
            // count while the following count stays the same.
            return Task.FromResult(new ConnectionStatusRequestResult { previousStatus = UserConnectionStatus.Follower, currentStatus = UserConnectionStatus.Blocked });
        }
    }

    public class SocialRulesTests
    {
        /// <summary>
        /// The signed-in user for every test, handed to each PlayerContext built below.
        /// </summary>
        private static readonly IUserIdentity Player = new BasicUserIdentity("u1", "basic:u1", "token", "kid@example.com", "password1", DateTime.UtcNow.AddDays(1));

        /// <summary>
        /// The search over the app's socials services, the server answering a search with the
        /// given players; the paths asked for are kept.
        /// </summary>
        private static FriendsSearchViewModel Search(List<string> asked, params string[] players) => Search(asked, 0, players);

        /// <summary>
        /// The status is written into every returned connection, while reciprocatedStatus is always
        /// 0. With players "Bob" and "Bobby" and status 0, the answer holds two userConnections
        /// objects in that order. Passing 1 is what the private-player test relies on to get Follow
        /// disabled and UnFollow enabled.
        /// </summary>
        private static FriendsSearchViewModel Search(List<string> asked, int status, params string[] players)
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var player = new PlayerContext { User = Player };
            // Registered after SharedApp.Start, so the Mvx.Resolve calls below run against this
            // context and the online status.
            Mvx.RegisterSingleton<IAuthenticationContext>(player);
            Mvx.RegisterSingleton<INetworkConnectionStatusProvider>(new OnlineStatus());
            var connections = new UserConnectionService();
            // Replacing the client sends every request to this handler. The handler logs the path
            // into the caller's list, and the tests assert on that list.
            connections.client = new HttpClient(new AnsweringHandler(path =>
            {
                asked.Add(path);
                return "{\"userConnections\":[" + string.Join(",", players.Select(p => "{\"id\":\"" + p + "\",\"name\":\"" + p + "\",\"status\":" + status + ",\"reciprocatedStatus\":0}")) + "]}";
            }));
            // The cache sits in front of SocialsService for five minutes and also holds the game
            // stats service, which it updates on social changes.
            var socials = new SocialsMemoryCachedService(new SocialsService(connections, player), player, Mvx.Resolve<IGameStatsService>(), TimeSpan.FromMinutes(5));
            return new FriendsSearchViewModel(new DialogCallbackService(), player, socials, Mvx.Resolve<ICountryHandler>(), new QuietDeviceActions(), new PlainDeviceUserManager());
        }

        /// <summary>
        /// Returns when the view model shows results, a no-results state or the short-text hint. It
        /// checks every 20 ms and gives up after 100 tries (about two seconds). A timeout does not
        /// throw, so the assertions that follow report the failure.
        /// </summary>
        private static async Task Run(FriendsSearchViewModel search, string text)
        {
            search.SearchText = text;
            search.SearchCommand.Execute(null);
            for (int i = 0; i < 100 && !(search.HasResults || search.NoResultsVisible || search.SearchTextToShortVisible); i++)
                await Task.Delay(20);
        }

        [Fact]
        public async Task TwoLettersOnlyShowTheHintAndAskTheServerNothing()
        {
            var asked = new List<string>();
            var search = Search(asked, "Bob");

            await Run(search, "Bo");

            // The hint alone must show, and the empty path list proves no request left the view
            // model.
            Assert.True(search.SearchTextToShortVisible);
            Assert.False(search.NoResultsVisible);
            Assert.Empty(asked);
        }

        [Fact]
        public async Task ANameNobodyHasShowsNoResults()
        {
            var asked = new List<string>();
            var search = Search(asked);

            await Run(search, "Nobody");

            Assert.True(search.NoResultsVisible);
            Assert.False(search.HasResults);
            // Exactly one request, to the find endpoint, even though the answer is empty.
            Assert.Equal(new[] { "/api/userconnections/find" }, asked);
        }

        [Fact]
        public async Task FoundPlayersCanBeFollowedButNotUnfollowed()
        {
            var search = Search(new List<string>(), "Bob", "Bobby");

            await Run(search, "Bob");

            var rows = search.ItemsSource.Cast<FriendsListItemViewModel>().ToList();
            // Rows come back in the server's order, one per answered connection.
            Assert.Equal(new[] { "Bob", "Bobby" }, rows.Select(r => r.UserConnection.Name));
            Assert.All(rows, r => Assert.True(r.Follow.CanExecute(null)));
            Assert.All(rows, r => Assert.False(r.UnFollow.CanExecute(null)));
        }

        [Fact]
        public async Task APrivatePlayerAskedToBeFollowedCanBeUnfollowedButNotAskedAgain()
        {
            var search = Search(new List<string>(), 1, "Ann");

            await Run(search, "Ann");

            // Assert.Single also fails if the search produced duplicate rows.
            var row = Assert.IsType<FriendsListItemViewModel>(Assert.Single(search.ItemsSource));
            Assert.False(row.Follow.CanExecute(null));
            Assert.True(row.UnFollow.CanExecute(null));
        }

        [Fact]
        public async Task BlockingAFollowerLowersTheFollowersShownAndLeavesTheFollowing()
        {
            SharedApp.Start();
            var player = new PlayerContext { User = Player };
            Mvx.RegisterSingleton<IAuthenticationContext>(player);
            // The server reports 5 following and 3 followers. Fetching them once fills the cache
            // that Block then changes.
            Mvx.Resolve<GameStatsService>().client = new HttpClient(new AnsweringHandler(p => "{\"userGameStats\":{\"following\":5,\"followers\":3}}"));
            var stats = Mvx.Resolve<IGameStatsService>();
            await stats.GetUserGameStats("u1");

            await new SocialsMemoryCachedService(new BlockingFollowerSocials(), player, stats, TimeSpan.FromMinutes(5)).Block("u2");

            // 3 followers minus the blocked follower gives 2.
            Assert.Equal(2, stats.GetCachedUserGameStats("u1").Followers);
            Assert.Equal(5, stats.GetCachedUserGameStats("u1").Following);
        }

        [Fact]
        public void CompletedAchievementsTappedBeforeTheListLoadsOpenNothing()
        {
            SharedApp.Start();
            var dispatcher = new CapturingViewDispatcher();
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            // Two services are passed as null, so the command has no loaded list to act on.
            var achievements = new AchievementsListViewModel(new DialogCallbackService(), new PlayerContext { User = Player }, null, null, new PlainDeviceUserManager());

            achievements.ShowCompletedCommand.Execute(null);

            // The capturing dispatcher records every navigation request, so an empty list means
            // nothing was opened.
            Assert.Empty(dispatcher.Requests);
        }
    }
}
