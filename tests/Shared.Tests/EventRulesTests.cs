/*
 * Tests that joining an online event needs a signed-in player, an event that has started and a
 * country on its list; that a live challenge qualifies only a signed-in player; and that a product
 * offer's key follows its hours active and is held back for a while after being shown.
 * PlayerContext is the settable authentication context that both the challenge objects and the
 * test read. In the theory, OnlineLiveChallenge wraps the event and a LiveChallenge over the same
 * context and store. The profile update then supplies the country before Join is called.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// Who is signed in, set by the test.
    /// </summary>
    public class PlayerContext : IAuthenticationContext
    {
        public IUserIdentity User { get; set; }

        public Task SignIn(IUserIdentity identity) { User = identity; return Task.CompletedTask; }
        public Task SignOut() { User = null; return Task.CompletedTask; }
        public Task UserRegistered() { return Task.CompletedTask; }
        /// <summary>
        /// Observers are discarded, so changing User raises no notification.
        /// </summary>
        public void AddObserver(IAuthenticationContextObserver observer) { }
    }

    public class EventRulesTests
    {
        /// <summary>
        /// Expires a day after the tests start.
        /// </summary>
        private static readonly IUserIdentity Player = new BasicUserIdentity("u1", "basic:u1", "token", "kid@example.com", "password1", DateTime.UtcNow.AddDays(1));

        /// <summary>
        /// Each row breaks exactly one rule: no signed-in player; an event starting a day from now;
        /// country GER, which is not in NOR,SWE.
        /// </summary>
        [Theory]
        [InlineData(false, -1, "NOR")]
        [InlineData(true, 1, "NOR")]
        [InlineData(true, -1, "GER")]
        public async Task JoiningNeedsASignedInPlayerAndAnEventRunningInTheirCountry(bool signedIn, int startsInDays, string country)
        {
            // Fresh container for every row.
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var player = new PlayerContext { User = signedIn ? Player : null };
            var store = new MemoryKeyValueStore();
            var onlineEvent = new OnlineEvent();
            // The window opens startsInDays from now and closes in five days, so -1 means the
            // event is already running.
            onlineEvent.Update(new UserEvent { Id = "cup", Start = DateTime.UtcNow.AddDays(startsInDays), End = DateTime.UtcNow.AddDays(5), CountryCodes = "NOR,SWE" });
            var challenge = new OnlineLiveChallenge(onlineEvent, new LiveChallenge(player, store, new LiveChallengeQualificationService(player)), player, new EventService(), store);
            // The country arrives through the profile after construction and is checked against
            // CountryCodes.
            challenge.Update(new UserProfile("Kid", "kid@example.com", country));

            // Each broken rule is expected to surface as an InvalidOperationException from Join,
            // not as a returned failure.
            await Assert.ThrowsAsync<InvalidOperationException>(() => challenge.Join());
            Assert.False(challenge.IsUserQualified);
        }

        [Fact]
        public async Task LiveChallengeQualifiesOnlyASignedInPlayer()
        {
            var player = new PlayerContext();
            var liveChallenge = new LiveChallenge(player, new MemoryKeyValueStore(), new LiveChallengeQualificationService(player));

            // Signed out, Update reports no registration and game submission stays closed.
            Assert.False((await liveChallenge.Update()).HasRegistered);
            Assert.False(liveChallenge.CanSubmitGame);

            await player.SignIn(Player);
            // Signing in alone is expected to complete every qualification step.
            Assert.True((await liveChallenge.Update()).AllStepsCompleted);
            Assert.True(liveChallenge.CanSubmitGame);

            await player.SignOut();
            // Signing out clears qualification without another Update.
            Assert.False(liveChallenge.IsUserQualified);
        }

        /// <summary>
        /// Ten hours maps to phase 0, 100 to phase 1 and 130 to phase 2. At 200 hours there is no
        /// key, even though the offer still has 30 days to run.
        /// </summary>
        [Theory]
        [InlineData(10, "KeyShowProductOffer_0")]
        [InlineData(100, "KeyShowProductOffer_1")]
        [InlineData(130, "KeyShowProductOffer_2")]
        [InlineData(200, null)]
        public void ProductOfferPhaseFollowsTheHoursSinceItStarted(int hoursActive, string key)
        {
            var offer = new ProductEvent(ProductTypes.AdFree, DateTime.UtcNow.AddHours(-hoursActive), DateTime.UtcNow.AddDays(30));

            Assert.Equal(key, offer.ProductOfferKey);
        }

        [Fact]
        public void ProductOfferShowsAgainOnlyAfterSixHours()
        {
            var offer = new ProductEvent(ProductTypes.AdFree, DateTime.UtcNow.AddHours(-10), DateTime.UtcNow.AddDays(30));
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            // A null last-shown time means the offer has never been shown, so it shows.
            Assert.Equal("KeyShowProductOffer_0", offer.GetProductOfferKey(null, now));
            // Shown five hours ago gives no key, while seven hours ago shows it again, so the gap
            // falls between the two.
            Assert.Null(offer.GetProductOfferKey((now - 5 * 3600).ToString(), now));
            Assert.Equal("KeyShowProductOffer_0", offer.GetProductOfferKey((now - 7 * 3600).ToString(), now));
        }
    }
}
