/*
 * Drives the running app through its settings screen, the board and pieces chooser of a game, and
 * the consent prompts that follow a login. Each step taps views by their ids and checks substrings
 * of the host's text dump of the screen, where a view shows as #id Type "text". All tests in the
 * "App" collection share one fixture and its running app. So each test ends by putting back what
 * it changed: sound on, the game resigned, the user signed out.
 */
using System;
using System.Threading;
using Android.Webkit;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Android;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another on the same fixture instance, so the
    /// single app is never driven by two tests at once.
    /// </summary>
    [Collection("App")]
    public class SettingsTests
    {
        private readonly AppFixture app;

        public SettingsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Opens settings from a home screen where the what's-new dialog has been passed, so the
        /// settings button is the one tapped.
        /// </summary>
        void OpenSettings()
        {
            app.HomeWithoutWhatsNew();
            app.Host.Tap("btn_homeView_settings");
        }

        /// <summary>
        /// The item is a position in the sound list dialog: in the first test 2 gives "No" and 1
        /// gives "Yes", and the choice is only kept after the save button.
        /// </summary>
        void ChooseSound(int item)
        {
            app.Host.Tap("ll_settings_selctSounds");
            app.Host.Pick("select_dialog_listview", item);
            app.Host.Tap("btn_singleSelect_save");
        }

        [Fact]
        public void SoundOffIsKeptAfterReopeningAndAboutShowsTheVersion()
        {
            // The error count before the test lets the final check count only errors raised by
            // this test, not by earlier ones on the shared app.
            var errors = app.Host.Errors.Count;
            OpenSettings();
            ChooseSound(2);
            Assert.Contains("#tv_settings_selectedSounds TextView \"No\"", app.Host.Screen());

            // Reopening settings shows whether the choice was stored rather than only shown in the
            // dialog.
            OpenSettings();
            Assert.Contains("#tv_settings_selectedSounds TextView \"No\"", app.Host.Screen());

            app.Host.Tap("ll_settings_aboutApp");
            Assert.Contains("#tv_title TextView \"About\"", app.Host.Screen());
            // The about page's HTML is read from the web view through the UI thread, because the
            // view is read through the host's UI-thread invoke.
            var html = app.Host.UiThread.Invoke(() => app.Host.Top.FindViewById<WebView>(Resource.Id.webView).Data);
            Assert.Contains("Version " + typeof(SplashScreen).Assembly.GetName().Version.ToString(2), html);
            // The page must have no %% marker left in it.
            Assert.DoesNotContain("%%", html);

            OpenSettings();
            // Sound goes back to "Yes" so later tests on the shared app start with it on.
            ChooseSound(1);
            Assert.Contains("#tv_settings_selectedSounds TextView \"Yes\"", app.Host.Screen());
            app.Home();
            Assert.Equal(errors, app.Host.Errors.Count);
        }

        [Fact]
        public void ChosenBoardAndPiecesAreKeptForTheBoard()
        {
            app.HomeWithoutWhatsNew();
            // A board the shop no longer offers: the screen falls back to the default one.
            var settingsService = Mvx.Resolve<IUserSettingsService>();
            // The changed settings are saved through the settings service before the game opens,
            // so the board screen reads them when it starts.
            var settings = settingsService.GetSettings();
            settings.ChessBoardMetadata = new ChessBoardMetadata { LightColor = "#ffffff", DarkColor = "#000000" };
            settingsService.SaveSettings(settings);
            app.Host.Tap("btn_homeView_playMe");
            app.Host.Tap("btn_playMe_chooseMyAge");
            // The alert only comes up in some states of the shared app, so it is dismissed only
            // when the screen shows one.
            if (app.Host.Screen().Contains("AlertView"))
                app.Host.Tap("btn_alertView_ok");
            app.Host.Tap("btn_chooseMyAge_play");
            // The game's own what's-new steps come up over the board half a second after the first game starts.
            Thread.Sleep(700);
            app.Host.Pump();
            // At most five taps, so the loop ends even if a what's-new step keeps showing.
            for (int i = 0; i < 5 && app.Host.Screen().Contains("WhatsNew"); i++)
                app.Host.Tap("button");
            app.Host.Tap("btn_game_options");
            app.Host.Tap("btn_gameOptionsDialog_changePieces");
            var screen = app.Host.Screen();
            Assert.Contains("#title TextView \"Default board\"", screen);
            Assert.Contains("#text TextView \"Default pieces\"", screen);

            // Submitting the chooser must store the default metadata in place of the one saved
            // above.
            app.Host.Tap("submit_area");

            Assert.Contains("fragments: GameView ==", app.Host.Screen());
            Assert.Equal(ChessBoardMetadata.GetDefault(), settingsService.GetSettings().ChessBoardMetadata);
            app.Host.Tap("btn_game_options");
            // Resigning ends the game so the next test does not find one in progress.
            app.Host.Tap("btn_gameOptionsDialog_resign");
            app.Home();
        }

        /// <summary>
        /// The settings the server keeps for the user, as its login answers them.
        /// </summary>
        static string ServerSettings(string email)
        {
            // Logs in as the user with the fixed test password and blocks on the reply, returning
            // the raw JSON that holds the user's settings list.
            var body = "{\"username\":\"" + email + "\",\"password\":\"password1\"}";
            return AppFixture.Post("/login/basic", body).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ConsentIsAskedAfterLoginDecliningSignsOutAndAcceptingIsSentToTheServer()
        {
            // Eight hex digits of a new GUID give a fresh nickname each run, so registration never
            // meets an account from an earlier run.
            var nickname = "Consent" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = nickname.ToLowerInvariant() + "@example.com";
            AppFixture.Register(email, nickname);
            // Clearing the stored consent makes the prompt come up again at the next login.
            Mvx.Resolve<IGDPRSettingsStore>().ResetUserSettings();

            app.HomeWithoutWhatsNew();
            app.LogIn(email);
            Assert.Contains("#message_text TextView \"To keep using your account", app.WaitFor("To keep using your account"));
            // Closing the prompt declines it, which leads to the alert and then to sign-out.
            app.Host.Tap("close_button");
            Assert.Contains("#message TextView \"You must accept the privacy terms to use your account.\"", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");
            app.Host.Pump();
            Assert.Null(Mvx.Resolve<IAuthenticationContext>().User);
            Assert.Contains("#btn_homeView_login Button \"Log in\"", app.Host.Screen());
            // After declining, the server still holds an empty settings list, so nothing was sent.
            Assert.Contains("\"settingsList\":[]", ServerSettings(email));

            app.HomeWithoutWhatsNew();
            app.LogIn(email);
            app.WaitFor("To keep using your account");
            app.Host.Tap("ok_button");
            Assert.Contains("#message_text TextView \"May we send you news by e-mail?\"", app.WaitFor("May we send you news"));
            app.Host.Tap("ok_button");
            var settings = ServerSettings(email);
            // Polls up to 20 times, 100 ms apart, about two seconds in all, because the app sends
            // the accepted settings while the test goes on.
            for (int i = 0; i < 20 && !settings.Contains("monthly-newsletter"); i++, Thread.Sleep(100))
                settings = ServerSettings(email);
            Assert.Contains("{\"setting\":\"privacy-and-terms\",\"isActive\":true}", settings);
            Assert.Contains("{\"setting\":\"monthly-newsletter\",\"isActive\":true}", settings);
            Assert.DoesNotContain("GDPR", app.Host.Screen());

            // Sign-out runs through the UI-thread invoke, and returning home leaves the next test
            // as a guest.
            app.Host.UiThread.Invoke(() => Mvx.Resolve<IAuthenticationContext>().SignOut());
            app.Home();
        }
    }
}
