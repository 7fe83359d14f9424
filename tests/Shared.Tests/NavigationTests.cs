/*
 * Tests two navigation paths: choosing a high score round to open its player list, and sharing a
 * lost game to Twitter, with requests captured instead of views shown. CapturingViewDispatcher
 * runs main-thread actions inline and stores each ShowViewModel request. The first test then
 * builds the requested view model itself with MvxViewModelLoader from that request, so the
 * request's parameters alone must carry the round's level and title. RecordingHighScoresService
 * notes the level it is asked for and returns a list the test can compare by reference.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The platform's part of navigation: keeps the requests instead of showing views.
    /// </summary>
    public class CapturingViewDispatcher : IMvxViewDispatcher
    {
        /// <summary>
        /// Every show request, in order.
        /// </summary>
        public readonly List<MvxViewModelRequest> Requests = new List<MvxViewModelRequest>();

        /// <summary>
        /// Runs the action at once on the calling thread, so dispatched work finishes before the
        /// caller continues.
        /// </summary>
        public bool RequestMainThreadAction(Action action) { action(); return true; }
        public bool ShowViewModel(MvxViewModelRequest request) { Requests.Add(request); return true; }
        public bool ChangePresentation(MvxPresentationHint hint) { return true; }
    }

    public class RecordingHighScoresService : IHighScoresService
    {
        /// <summary>
        /// Stays null until a player list is requested.
        /// </summary>
        public int? PlayersLevel;
        public readonly IList<HighScoreListItem> Players = new List<HighScoreListItem>();

        /// <summary>
        /// The overview list is null.
        /// </summary>
        public Task<IList<HighScoreListItem>> GetHighScoreItems() { return Task.FromResult<IList<HighScoreListItem>>(null); }
        public Task<IList<HighScoreListItem>> GetHighScoreItems(int[] imageResizeMatrix) { return GetHighScoreItems(); }
        /// <summary>
        /// Always returns the same Players instance.
        /// </summary>
        public Task<IList<HighScoreListItem>> GetHighScorePlayersItems(int level) { PlayersLevel = level; return Task.FromResult(Players); }
    }

    public class NoChallengeProvider : MvxNotifyPropertyChanged, IOnlineChallengeProvider
    {
        public IOnlineChallenge CurrentChallenge { get { return null; } }
    }

    public class NoProfilePicture : IProfilePictureService
    {
        /// <summary>
        /// An upload gives no image URL.
        /// </summary>
        public Task<string> Upload(System.IO.Stream stream) { return Task.FromResult<string>(null); }
        public Task Clear() { return Task.CompletedTask; }
        public string GetImageUrl() { return null; }
    }

    public class NavigationTests
    {
        [Fact]
        public void SelectedRoundOpensItsPlayersWithLevelAndTitle()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var dispatcher = new CapturingViewDispatcher();
            var scores = new RecordingHighScoresService();
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IHighScoresService>(scores);
            Mvx.RegisterSingleton<IDialogCallbackService>(new DialogCallbackService());
            Mvx.RegisterSingleton<IAuthenticationContext>(new AuthenticationContext(new MemoryKeyValueStore()));
            Mvx.RegisterSingleton<IOnlineChallengeProvider>(new NoChallengeProvider());
            Mvx.RegisterSingleton(new ProgressIndicator());
            var rounds = Mvx.IocConstruct<HighScoresListViewModel>();

            // The row's Value is the level and its Title is the round name.
            rounds.SelectItem.Execute(new HighScoreListItem { RowType = HighScoreRowType.RallaraAge, Value = 7, Title = "Round 7" });
            // Exactly one navigation is expected, and the player list is built from that request
            // alone.
            var players = (HighScoresPlayersListViewModel)new MvxViewModelLoader().LoadViewModel(Assert.Single(dispatcher.Requests), null);

            Assert.Equal("Round 7", players.Title);
            // The level reached the service through the request's parameters.
            Assert.Equal(7, scores.PlayersLevel);
            // The screen shows the service's list itself, not a copy.
            Assert.Same(scores.Players, players.Items);
        }

        [Fact]
        public void ALostGameSharedOnTwitterStartsWithAnEmptyPost()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var dispatcher = new CapturingViewDispatcher();
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            var share = new ShareGameViewModel(new DialogCallbackService(), new AuthenticationContext(new MemoryKeyValueStore()), null, null, new NoProfilePicture(), null);
            // A lost game at 96 months.
            share.Init(new GameResultViewModelParameters(ChessGameResult.Lose) { RallaraAgeInMonths = 96 });

            share.ShareOnTwitter();

            // The post message is present but empty.
            Assert.Equal("", Assert.Single(dispatcher.Requests).ParameterValues["PostMessage"]);
        }
    }
}
