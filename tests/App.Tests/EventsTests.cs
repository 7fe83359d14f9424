/*
 * Walks the events screens of the shared app. It registers a player on the server, opens the event
 * list and King of Chess, and logs in from inside the event's opt-in. It then joins, checks that
 * the list marks the event as joined, and signs out.
 */
using System;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class EventsTests
    {
        private readonly AppFixture app;

        public EventsTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void PlayerLogsInFromAnEventAndJoinsIt()
        {
            var email = "events" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            // The account is made on the server with country code "NOR", so the only login happens
            // inside the event flow.
            AppFixture.Register(email, "Ev" + Guid.NewGuid().ToString("N").Substring(0, 8), "NOR");

            // The challenges button must be visible on home; the dump marks hidden views "[gone]".
            Assert.DoesNotContain("#btn_homeView_challenges ImageButton [gone]", app.Home());
            app.Host.Tap("btn_homeView_challenges");
            var list = app.Host.Screen();
            Assert.Contains("EventListView", list);
            Assert.Contains("\"King of Chess\"", list);
            Assert.Contains("\"School Cup\"", list);
            Assert.Contains("\"Spring Challenge\"", list);
            // At least one list item must show an "Until ..." end time, which marks the ongoing
            // event.
            Assert.Contains("#tv_eventItem_ongoing TextView \"Until ", list);

            // The list opens with the live challenge; the events follow by start.
            app.Host.Pick("listView", 1);
            Assert.Contains("KingOfChessView", app.Host.Screen());
            // Opting in while logged out leads first to the challenge profile screen, not to the
            // event.
            app.Host.Tap("live_event_opt_in");
            Assert.Contains("\"Challenge profile\"", app.Host.Screen());

            // The profile's first item opens the login fields, which return to the event once the
            // login succeeds.
            app.Host.Tap("list_item#0");
            app.Host.Type("login_username", email);
            app.Host.Type("login_password", "password1");
            app.Host.Tap("btn_login_loginBasic");
            Assert.Contains("\"Join King of Chess\"", app.Host.Screen());

            app.Host.Tap("live_event_opt_in");
            Assert.Contains("#info TextView \"You are in King of Chess\"", app.Host.Screen());
            app.Host.Back();
            app.Host.Pump();
            Assert.Contains("\"Joined\"", app.Host.Screen());

            // Signs out through the authentication context on the UI thread rather than through
            // the settings screen, so no logout alert needs dismissing.
            app.Host.UiThread.Invoke(() => Mvx.Resolve<IAuthenticationContext>().SignOut());
            app.Host.Pump();
            Assert.Contains("#btn_homeView_login Button \"Log in\"", app.Home());
        }
    }
}
