/*
 * Smoke tests for startup: the home menu shows its main buttons with no errors, a menu tap opens
 * the play screen, and an analytics attribution callback with no deep link returns without
 * throwing.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Android.MW.IxneLio.Android.Services.Analytics;
using Xunit;

namespace App.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartShowsTheHomeMenu()
        {
            var screen = app.Home();

            Assert.Contains("== MainView", screen);
            Assert.Contains("#btn_homeView_login Button \"Log in\"", screen);
            Assert.Contains("#btn_homeView_playMe", screen);
            Assert.Contains("#btn_homeView_settings", screen);
            // No errors at all may have been recorded by this point.
            Assert.Empty(app.Host.Errors);
        }

        [Fact]
        public void MenuTapOpensTheNextScreenInTheMainFrame()
        {
            app.Home();
            app.Host.Tap("btn_homeView_playMe");
            app.Host.Pump();

            Assert.Contains("PlayMeView", app.Host.Screen());
        }

        [Fact]
        public void AnAppOpenAttributionWithoutADeepLinkIsIgnored()
        {
            // The test has no assertion: it passes if the callback returns without throwing.
            new AppsFlyerConversionDelegate().OnAppOpenAttribution(new Dictionary<string, string> { { "af_status", "Non-organic" } });
        }
    }
}
