/*
 * Drives the shared app's account flows by tapping and typing on the Android host, then checks the
 * text of the dumped screen. Each UI test first brings the app to a logged-out home screen,
 * because the app keeps whatever state the previous test left. Each test also ends logged out. A
 * GUID prefix in every nickname and e-mail keeps each run's accounts apart on the game server. Two
 * tests skip the screens and call the resolved login-and-registration service directly, comparing
 * the message key of the ServiceOperationFailedException it throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.SocialsWizard;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Joins the "App" collection, so this class gets the same AppFixture instance, and the same
    /// running app, as the other UI test classes. xUnit does not run tests of one collection in
    /// parallel.
    /// </summary>
    [Collection("App")]
    public class AccountTests
    {
        private readonly AppFixture app;

        public AccountTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void ChildRegistersLogsOutAndLogsInAgain()
        {
            var nickname = "Kid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = nickname.ToLowerInvariant() + "@example.com";

            // The login button reads "Log in" only when nobody is signed in; any other label means
            // an earlier test left an account signed in.
            if (!app.Home().Contains("#btn_homeView_login Button \"Log in\""))
                Assert.Contains("\"You are logged out.\"", app.LogOut());
            app.Host.Tap("btn_homeView_login");
            Assert.Contains("#btn_login_register Button \"Register\"", app.Host.Screen());
            app.Host.Tap("btn_login_register");
            app.Host.Type("et_register_email", email);
            app.Host.Type("et_register_nick", nickname);
            // The country and month pickers are single-select list dialogs: a list index is picked
            // and then confirmed with Save.
            app.Host.Tap("tv_userProfile_country");
            app.Host.Pick("select_dialog_listview", 1);
            app.Host.Tap("btn_singleSelect_save");
            app.Host.Type("et_register_year", "2015");
            app.Host.Tap("tv_register_month");
            app.Host.Pick("select_dialog_listview", 4);
            // Checks that the month dialog is open before Save is tapped; otherwise the tap would
            // go to the wrong screen.
            Assert.Contains("#btn_singleSelect_save Button \"Save\"", app.Host.Screen());
            app.Host.Tap("btn_singleSelect_save");
            app.Host.Type("et_register_password", "password1");
            app.Host.Type("et_register_confirmPassword", "password1");
            app.Host.Tap("btn_register_submit");
            // Registration goes to the server, so the host is pumped before the result alert is
            // looked for.
            app.Host.Pump();
            Assert.Contains("\"You are registered!\"", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");
            app.Host.Pump();
            // A successful registration leaves the new account signed in, so the home button
            // greets it by nickname.
            Assert.Contains("#btn_homeView_login Button \"Welcome " + nickname, app.Home());

            Assert.Contains("\"You are logged out.\"", app.LogOut());

            // "password2" is deliberately wrong; the app must show its own wrong-credentials alert
            // rather than the server's text.
            app.LogIn(email, "password2");
            app.Host.Pump();
            Assert.Contains("\"Wrong e-mail or password.\"", app.Host.Screen());
            app.Host.Tap("btn_alertView_ok");
            // The login screen stays open after the alert, with the e-mail still filled in, so
            // only the password is typed again.
            app.Host.Type("login_password", "password1");
            app.Host.Tap("btn_login_loginBasic");
            app.Host.Pump();
            Assert.Contains("#btn_homeView_login Button \"Welcome " + nickname, app.Home());

            Assert.Contains("\"You are logged out.\"", app.LogOut());
        }

        /// <summary>
        /// In-memory key-value store. Set overwrites an existing key, Get returns null for a
        /// missing key, and nothing reaches the device's preferences.
        /// </summary>
        class Preferences : IKeyValueStore
        {
            readonly Dictionary<string, string> values = new Dictionary<string, string>();
            public void Set(string key, string value) { values[key] = value; }
            public string Get(string key) { return values.TryGetValue(key, out var value) ? value : null; }
            public void Clear() { values.Clear(); }
        }

        // The consent dialogs come one at a time, before the social wizard; a social wizard that has
        // not played yet ends with the privacy step for a signed-in user; the answers outlive
        // logging out, as the app's other saved data does.
        [Fact]
        public void ConsentComesAloneThePrivacyStepShowsAndTheAnswersOutliveLoggingOut()
        {
            var nickname = "Kid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var email = nickname.ToLowerInvariant() + "@example.com";
            AppFixture.Register(email, nickname);
            // Clears the stored consent answers so that logging in shows both GDPR dialogs again.
            Mvx.Resolve<IGDPRSettingsStore>().ResetUserSettings();
            app.HomeWithoutWhatsNew();
            if (!app.Home().Contains("#btn_homeView_login Button \"Log in\""))
                app.LogOut();

            app.LogIn(email);
            Assert.DoesNotContain("WhatsNew", app.WaitFor("GDPRPrivacyDialogView"));
            app.Host.Tap("ok_button");
            Assert.DoesNotContain("WhatsNew", app.WaitFor("GDPRNewsletterDialogView"));
            app.Host.Tap("close_button");
            app.HomeWithoutWhatsNew();

            // A wizard state kept in a fresh in-memory store reads as never played, so the wizard
            // runs from its first page without touching the app's own stored state.
            var wizard = new SocialWizardViewModel(Mvx.Resolve<IDialogCallbackService>(), Mvx.Resolve<IAuthenticationContext>(),
                Mvx.Resolve<IUserSettingsService>(), new SocialMediaWizardState(new DataStorage(new Preferences())));
            wizard.Start();
            wizard.StartWizard();
            // The socials part of the wizard has three pages, each closed with its button; the
            // privacy step comes after them.
            for (int i = 0; i < 3; i++)
            {
                app.WaitFor("WhatsNewSocialsDialogView");
                app.Host.Tap("button");
            }
            // The privacy step offers "Edit profile" because a user is signed in.
            Assert.Contains("#btn_whatsNewPrivacy_editProfile Button \"Edit profile\"", app.WaitFor("WhatsNewPrivacyDialogView"));
            app.Host.Tap("button");
            Assert.DoesNotContain("WhatsNew", app.Host.Screen());

            Assert.Contains("\"You are logged out.\"", app.LogOut());
            // What the next start reads back from the device's preferences.
            Assert.True(new GDPRSettingsStore(Mvx.Resolve<IKeyValueStore>()).GetUserSetting(GDPRSetting.PrivacyAndTerms));
        }

        // The server's error bodies reach the screens as the app's own messages.
        [Theory]
        [InlineData("taken@example.com", "Other", "EmailInUse")]
        [InlineData("other@example.com", "Taken", "NicknameInUse")]
        [InlineData("other@example.com", "Ta", "NicknameNotGood")]
        public async Task RegisteringWhatIsTakenOrTooShortGivesTheAppsMessage(string email, string nickname, string messageKey)
        {
            // The suffix goes into both the taken account and the request, so a second run cannot
            // collide with the first.
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            AppFixture.Register("taken" + suffix + "@example.com", "Taken" + suffix);
            var request = new AccountRegistrationRequest(email.Replace("@", suffix + "@"), "password1",
                nickname.Length < 3 ? nickname : nickname + suffix, "NOR");

            // The call runs on a thread-pool thread. ThrowsAsync fails the test unless exactly a
            // ServiceOperationFailedException comes back.
            var failure = await Assert.ThrowsAsync<ServiceOperationFailedException>(
                () => Task.Run(() => Mvx.Resolve<ILoginAndRegistrationService>().Register(request)));

            Assert.Equal(messageKey, failure.Message.Key);
        }

        [Fact]
        public async Task UnknownEmailGivesTheAppsMessageOnLoginAndReset()
        {
            var service = Mvx.Resolve<ILoginAndRegistrationService>();
            // A fresh random address is never registered, so both the login and the password reset
            // must report it as unknown.
            var email = "nobody" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";

            var login = await Assert.ThrowsAsync<ServiceOperationFailedException>(() => Task.Run(() => service.Login(email, "password1")));
            var reset = await Assert.ThrowsAsync<ServiceOperationFailedException>(() => Task.Run(() => service.ResetPassword(email)));

            Assert.Equal("EmailUnknown", login.Message.Key);
            Assert.Equal("EmailUnknown", reset.Message.Key);
        }
    }
}
