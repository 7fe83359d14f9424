using System;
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
            Assert.Contains("#btn_statistics_following Button \"-\" [disabled]", app.Host.Screen());

            LogIn(alice);
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            app.Host.Tap("btn_statistics_following");
            app.Host.Pump();
            app.Host.Tap("button_open_friends_search");
            app.Host.Pump();
            app.Host.Type("social_users_search_box", "Nobody" + suffix);
            app.Host.Tap("search_button");
            app.Host.Pump();
            Assert.DoesNotContain("#tv_friendItem_title", app.Host.Screen());

            app.Host.Type("social_users_search_box", "bob" + suffix);
            app.Host.Tap("search_button");
            app.Host.Pump();
            Assert.Contains("#tv_friendItem_title TextView \"" + bob + "\"", app.Host.Screen());
            app.Host.Tap("btn_friendItem_follow");
            app.Host.Pump();
            Assert.Contains("#btn_friendItem_follow Button \"\" [disabled]", app.Host.Screen());

            app.Host.Back();
            app.Host.Pump();
            app.Host.Pick("pager", 2);
            app.Host.Pump();
            Assert.Contains("#tv_friendItem_title TextView \"" + bob + "\"", app.Host.Screen());

            app.LogOut();
            LogIn(bob);
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            Assert.Contains("#btn_statistics_followers Button \"1\"", app.Host.Screen());
            Assert.Contains("#btn_community_notifications Button \"1\"", app.Host.Screen());
            app.Host.Tap("btn_community_notifications");
            app.Host.Pump();
            Assert.Contains("\"" + alice + " is following you\"", app.Host.Screen());

            app.LogOut();

            // The Twitter feed of the about-me screen lists what the server keeps, newest first.
            app.Host.Tap("btn_homeView_aboutMe");
            app.Host.Tap("btn_aboutMe_twitterFeed");
            app.Host.Pump();
            Assert.Matches("(?s)\"Tweet 1\".*\"Tweet 2\"", app.Host.Screen());
            app.Home();
        }

        static string Email(string nickname) => nickname.ToLowerInvariant() + "@example.com";

        private void LogIn(string nickname)
        {
            app.Home();
            app.LogIn(Email(nickname));
            app.Host.Pump();
            Assert.Contains("Welcome " + nickname, app.Home());
        }
    }
}
