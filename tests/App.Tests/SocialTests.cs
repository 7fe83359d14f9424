using System;
using System.Net.Http;
using System.Text;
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
            Register(alice);
            Register(bob);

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

            LogOut();
            LogIn(bob);
            app.Host.Tap("btn_homeView_highScores");
            app.Host.Pump();
            Assert.Contains("#btn_statistics_followers Button \"1\"", app.Host.Screen());
            Assert.Contains("#btn_community_notifications Button \"1\"", app.Host.Screen());
            app.Host.Tap("btn_community_notifications");
            app.Host.Pump();
            Assert.Contains("\"" + alice + " is following you\"", app.Host.Screen());

            LogOut();

            // The Twitter feed of the about-me screen lists what the server keeps, newest first.
            app.Host.Tap("btn_homeView_aboutMe");
            app.Host.Tap("btn_aboutMe_twitterFeed");
            app.Host.Pump();
            Assert.Matches("(?s)\"Tweet 1\".*\"Tweet 2\"", app.Host.Screen());
            app.Home();
        }

        private static void Register(string nickname)
        {
            using (var client = new HttpClient())
            {
                var email = nickname.ToLowerInvariant() + "@example.com";
                client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", "Basic " + GameServer.Program.DefaultAppKey);
                var body = "{\"username\":\"" + email + "\",\"email\":\"" + email + "\",\"password\":\"password1\",\"name\":\"" + nickname + "\",\"countryCode\":\"NOR\"}";
                var response = client.PostAsync(GameServer.Program.DefaultUrl + "/register/basic", new StringContent(body, Encoding.UTF8, "application/json")).Result;
                Assert.True(response.IsSuccessStatusCode);
            }
        }

        private void LogIn(string nickname)
        {
            app.Home();
            app.Host.Tap("btn_homeView_login");
            app.Host.Type("login_username", nickname.ToLowerInvariant() + "@example.com");
            app.Host.Type("login_password", "password1");
            app.Host.Tap("btn_login_loginBasic");
            app.Host.Pump();
            Assert.Contains("Welcome " + nickname, app.Home());
        }

        private void LogOut()
        {
            app.Home();
            app.Host.Tap("btn_homeView_settings");
            app.Host.Tap("ll_settings_logout");
            app.Host.Pump();
            app.Host.Tap("btn_alertView_ok");
            app.Host.Pump();
            Assert.Contains("#btn_homeView_login Button \"Log in\"", app.Home());
        }
    }
}
