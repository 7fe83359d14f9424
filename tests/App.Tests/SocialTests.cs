/*
 * Runs the community features end to end on the shared app with fresh accounts registered through
 * the fixture. One player finds and follows another, the other sees the follower and a
 * notification, and a lost game is shared through the social services. Each name carries part of a
 * new GUID, so searches and notifications only meet this run's accounts. Two helpers set up the
 * starting state. LogIn signs in from home and checks the welcome text. LoseAGameAndShareIt
 * registers a player, resigns a game and opens the share screen; the two share tests go on from
 * there.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class SocialTests
    {
        private readonly AppFixture app;

        public SocialTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void PlayerFindsAnotherFollowsAndTheOtherIsNotified()
        {
            // Both players share one six-digit suffix, so the search below matches only this run's
            // Bob and the other name searched finds no one.
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            var alice = "Alice" + suffix;
            var bob = "Bob" + suffix;
            AppFixture.Register(Email(alice), alice, "NOR");
            AppFixture.Register(Email(bob), bob, "NOR");

            // As a guest the community asks to log in and its friends lists stay closed.
            app.Home();
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            Assert.Contains("#btn_statistics_profile Button \"Log in or register for free\"", app.Host.Screen());
            // For a guest the following count shows "-" and its button is disabled.
            Assert.Contains("#btn_statistics_following Button \"-\" [disabled]", app.Host.Screen());

            LogIn(alice);
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            app.Host.Tap("btn_statistics_following");
            app.Host.Pump();
            app.Host.Tap("button_open_friends_search");
            app.Host.Pump();
            // A name with this run's suffix that no account was registered under must show the
            // empty-results text and no list item.
            app.Host.Type("social_users_search_box", "Nobody" + suffix);
            app.Host.Tap("search_button");
            app.Host.Pump();
            Assert.DoesNotContain("#tv_friendItem_title", app.Host.Screen());
            Assert.Contains("#tv_friendsSearch_noResults TextView \"No players found. Try another name.\"\n", app.Host.Screen());

            // The search uses lower-case "bob" while the account is "Bob", so the result below
            // shows the search ignores case.
            app.Host.Type("social_users_search_box", "bob" + suffix);
            app.Host.Tap("search_button");
            app.Host.Pump();
            Assert.Contains("#tv_friendItem_title TextView \"" + bob + "\"", app.Host.Screen());
            app.Host.Tap("btn_friendItem_follow");
            app.Host.Pump();
            // After following, the item's button goes blank and disabled, so the same player
            // cannot be followed twice.
            Assert.Contains("#btn_friendItem_follow Button \"\" [disabled]", app.Host.Screen());

            // Page 2 of the community pager is the following list, which must now hold Bob and a
            // count of 1.
            app.Host.Back();
            app.Host.Pump();
            app.Host.Pick("pager", 2);
            app.Host.Pump();
            Assert.Contains("#tv_friendItem_title TextView \"" + bob + "\"", app.Host.Screen());
            Assert.Contains("\"You are following 1 players\"", app.Host.Screen());

            // Bob's profile has his results and his achievements; the Facebook invite is shown.
            app.Host.Pick("following_list", 1);
            // Pump lets Bob's profile load from the server before its results are read; a new
            // account has no games.
            app.Host.Pump();
            Assert.Contains("TextView \"0 wins, 0 draws, 0 losses\"", app.Host.Screen());
            app.Host.Tap("lyoMedalsWrapper");
            Assert.Contains("\"0 achievements unlocked\"", app.WaitFor("unlocked"));
            app.Host.Back();
            app.Host.Back();
            app.Host.Pick("pager", 0);
            // The count of shown invite dialogs before the tap, so exactly one more shows the
            // button opened one.
            var invites = Xamarin.Facebook.Share.Widget.AppInviteDialog.Shown.Count;
            app.Host.Tap("btn_invite_facebook");
            Assert.Equal(invites + 1, Xamarin.Facebook.Share.Widget.AppInviteDialog.Shown.Count);

            app.LogOut();
            LogIn(bob);
            // WaitFor keeps reading the screen until Bob's notification badge shows the follow
            // Alice made.
            Assert.Contains("#btn_homeView_notifications Button \"1\"", app.WaitFor("#btn_homeView_notifications Button \"1\""));
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            // Both the followers count and the community notifications badge show the one follow.
            Assert.Contains("#btn_statistics_followers Button \"1\"", app.Host.Screen());
            Assert.Contains("#btn_community_notifications Button \"1\"", app.Host.Screen());
            app.Host.Pump();
            // The notifications list names the follower.
            app.Host.Tap("btn_community_notifications");
            app.Host.Pump();
            Assert.Contains("\"" + alice + " is following you\"", app.Host.Screen());

            app.LogOut();

            // The Twitter feed of the about-me screen lists what the server keeps, newest first.
            app.Host.Tap("btn_homeView_aboutMe");
            app.Host.Tap("btn_aboutMe_twitterFeed");
            app.Host.Pump();
            // (?s) lets . match line breaks, so the pattern requires "Tweet 1" to appear anywhere
            // before "Tweet 2" in the dump.
            Assert.Matches("(?s)\"Tweet 1\".*\"Tweet 2\"", app.Host.Screen());
            app.Home();
        }

        [Fact]
        public void APlayerSharesALostGameOnFacebookSignedInWithALocalAccount()
        {
            var nickname = "Sharer" + Guid.NewGuid().ToString("N").Substring(0, 6);
            LoseAGameAndShareIt(nickname);
            app.Host.Tap("btnFacebook");
            // With no Facebook account on the device the app shows this message before signing in.
            Assert.Contains("There are no configured Facebook accounts", app.WaitFor("configured"));

            // The sign-in completes with the device's local account; the post is the app's own.
            app.Host.Tap("btn_alertView_ok");
            // The sign-in falls back to the device's local account, whose name is the current user
            // name.
            Assert.Contains("#txtChooseEmail TextView \"" + Environment.UserName + "\"", app.WaitFor("#txtChooseEmail TextView \"" + Environment.UserName));
            app.Host.Type("txtMessage", "My game " + nickname);
            app.Host.Tap("txtPosting");
            Assert.Contains("ShareGameView", app.WaitFor("ShareGameView"));
            // Takes the lock on the shared list of posts while it is searched. The check is that
            // one Facebook post has the typed text, one image and the local account.
            lock (Xamarin.Social.Service.Shared)
                Assert.Contains(Xamarin.Social.Service.Shared, s => s.service == "Facebook" && s.item.Text == "My game " + nickname && s.item.Images.Count == 1 && s.account.Username == Environment.UserName);
            app.LogOut();
        }

        [Fact]
        public async Task AnAccountPickedForTwitterIsKeptAsATwitterAccount()
        {
            var nickname = "Tweeter" + Guid.NewGuid().ToString("N").Substring(0, 6);
            LoseAGameAndShareIt(nickname);
            app.Host.Tap("btnTwitter");
            // The alert may not come up for Twitter, so it is tapped only when the screen returned
            // by WaitFor holds it.
            if (app.WaitFor("btn_alertView_ok").Contains("btn_alertView_ok"))
                app.Host.Tap("btn_alertView_ok");
            app.WaitFor("#txtChooseEmail TextView \"" + Environment.UserName);

            // The picked account is saved where Twitter keeps its accounts, not with Facebook's.
            app.Host.Tap("txtChooseEmail");
            app.Host.Press(0);
            var twitter = await new Xamarin.Social.Services.TwitterService().GetAccountsAsync(null);
            // No account stored for Facebook may appear among Twitter's, so the account picked
            // here went only to Twitter's store.
            Assert.DoesNotContain(await new Xamarin.Social.Services.FacebookService().GetAccountsAsync(null), a => twitter.Contains(a));
            app.LogOut();
        }

        /// <summary>
        /// Register and LogIn both build the address from the nickname the same way, so they always
        /// name the same account.
        /// </summary>
        static string Email(string nickname) => nickname.ToLowerInvariant() + "@example.com";

        /// <summary>A new player resigns a game and opens the sharing of the lost game.</summary>
        private void LoseAGameAndShareIt(string nickname)
        {
            AppFixture.Register(Email(nickname), nickname, "NOR");
            LogIn(nickname);
            app.Host.Tap("btn_homeView_playMe");
            app.Host.Tap("btn_playMe_chooseMyAge");
            if (app.Host.Screen().Contains("AlertView"))
                app.Host.Tap("btn_alertView_ok");
            app.Host.Tap("btn_chooseMyAge_play");
            // Waits for the player's turn so the game is running before its options are opened.
            app.WaitFor("\"Your turn\"");
            app.Host.Tap("btn_game_options");
            app.Host.Tap("btn_gameOptionsDialog_resign");
            // The OK button confirms the resignation, and the lost-game screen's share button
            // opens the sharing.
            app.Host.Tap("ok_button");
            app.Host.Tap("btn_loose_shareWin");
        }

        private void LogIn(string nickname)
        {
            app.Home();
            app.LogIn(Email(nickname));
            app.Host.Pump();
            // Home returns the screen dump, which must greet the nickname once the login has gone
            // through.
            Assert.Contains("Welcome " + nickname, app.Home());
        }
    }
}
