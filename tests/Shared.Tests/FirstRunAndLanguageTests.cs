/*
 * These tests start the shared app on a fresh container, change the language held in the stored
 * user settings, and check that translated texts and country names follow it. The last test drives
 * the GDPR wizard instead. A capturing dispatcher records each dialog the wizard requests, and the
 * test loads and answers those dialogs itself. This checks that a declined newsletter is stored
 * and is not asked again after sign-in.
 */
using System;
using System.Threading;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Services.WebView;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.GDPR;
using Xunit;

namespace Shared.Tests
{
    public class FirstRunAndLanguageTests
    {
        /// <summary>
        /// Registered just before the privacy dialog's view model is loaded; clearing cookies does
        /// nothing here.
        /// </summary>
        class NoCookies : ICookieManager { public void RemoveAllCookies() { } }

        [Fact]
        public void TextsFollowTheLanguageStoredInTheSettings()
        {
            // Every test calls Start first, so it never sees registrations or settings left by
            // another test.
            SharedApp.Start();
            var settingsService = Mvx.Resolve<IUserSettingsService>();
            var texts = Mvx.Resolve<IResourceHandler>();
            Assert.Equal("About", texts.GetString("About"));

            var settings = settingsService.GetSettings();
            settings.Currentlanguage = "nb";
            // The handler resolved above is not resolved again, so the next check shows that
            // saving the settings alone switches its texts.
            settingsService.SaveSettings(settings);
            // Norwegian has its own texts; the figures the callers format in keep their places.
            Assert.Equal("Om", texts.GetString("About"));
            Assert.Equal("Du slo motstanderen på 5½ år!", new Literal("WinText", RallaraAge.FromYearsAndMonths(5, 6).ToDisplayString()).ToString());
            // 0.57f widens to about 0.5699999928 as a double, and rounding to two places first
            // brings it back to 0.57 before it is scaled to a percentage.
            Assert.Equal("57 % av spillerne har denne", string.Format(texts.GetString("AchievementsCompletedByAll"), Math.Round((double)0.57f, 2) * 100d));

            settings.Currentlanguage = "en";
            settingsService.SaveSettings(settings);
            Assert.Equal("About", texts.GetString("About"));
        }

        [Theory]
        [InlineData("fr", "GUY", "Guyana")]
        [InlineData("it", "GUY", "Guyana")]
        [InlineData("ru", "GUY", "Гайана")]
        [InlineData("ru", "HAI", "Гаити")]
        [InlineData("es", "HON", "Honduras")]
        [InlineData("ru", "MKD", "Македония")]
        [InlineData("ru", "MLI", "Мали")]
        [InlineData("ru", "MLT", "Мальта")]
        [InlineData("ru", "PLW", "Палау")]
        [InlineData("ru", "PNG", "Папуа — Новая Гвинея")]
        public void ACountryIsNamedAsItselfInTheLanguageStoredInTheSettings(string language, string code, string name)
        {
            SharedApp.Start();
            var settingsService = Mvx.Resolve<IUserSettingsService>();
            var settings = settingsService.GetSettings();
            settings.Currentlanguage = language;
            settingsService.SaveSettings(settings);

            Assert.Equal(name, Mvx.Resolve<ICountryHandler>().GetCountryName(code));
        }

        [Fact]
        public void DeclinedNewsletterIsKeptAndNotAskedAgainAfterSignInWhileThePrivacyTermsAre()
        {
            SharedApp.Start();
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var dispatcher = new CapturingViewDispatcher();
            var dialogs = new DialogCallbackService();
            var authentication = new AuthenticationContext(new MemoryKeyValueStore());
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
            Mvx.RegisterSingleton<IDialogCallbackService>(dialogs);
            Mvx.RegisterSingleton<IAuthenticationContext>(authentication);
            Mvx.RegisterSingleton(new ProgressIndicator());
            var secureStore = new MemoryKeyValueStore();
            var store = new GDPRSettingsStore(secureStore);
            var wizard = new GDPRWizardViewModel(dialogs, authentication, store, 0);
            var completed = false;
            wizard.Start();

            wizard.ShowSingleDialog(GDPRSetting.Newsletter, () => completed = true);
            // The wizard posts the dialog request asynchronously, so this waits up to 50 × 20 ms,
            // about one second, for it to arrive.
            for (int i = 0; i < 50 && dispatcher.Requests.Count == 0; i++)
                Thread.Sleep(20);
            // Assert.Single also fails if the wizard asked for more than one dialog.
            var dialog = (GDPRNewsletterDialogViewModel)new MvxViewModelLoader().LoadViewModel(Assert.Single(dispatcher.Requests), null);
            dialog.Cancel.Execute(null);
            dialog.OnClosed();

            Assert.True(completed);
            // A new store over the same secure store shows that the answers were persisted and not
            // only held in memory.
            var reread = new GDPRSettingsStore(secureStore);
            Assert.False(reread.GetUserSetting(GDPRSetting.Newsletter));
            Assert.False(reread.GetUserSetting(GDPRSetting.EmailOptIn));
            Assert.Null(reread.GetUserSetting(GDPRSetting.PrivacyAndTerms));
            // Only the newsletter and email opt-in carry a value at this point, and two raw server
            // entries are expected.
            Assert.Equal(2, reread.SettingsToRawServerList().Count);

            // Once signed in, the privacy terms not yet accepted are asked, and after them the declined
            // newsletter is not.
            authentication.SignIn(new BasicUserIdentity("u1", "basic:u1", "token", "u1@example.com", "password1", System.DateTime.UtcNow.AddDays(1))).Wait();
            wizard.HandleGDPRSignedIn();
            // Waits the same way for the second request, the one that follows sign-in.
            for (int i = 0; i < 50 && dispatcher.Requests.Count == 1; i++)
                Thread.Sleep(20);
            Mvx.RegisterSingleton<ICookieManager>(new NoCookies());
            Mvx.RegisterSingleton<IGDPRSettingsStore>(store);
            var privacy = (GDPRPrivacyLoginDialogViewModel)new MvxViewModelLoader().LoadViewModel(dispatcher.Requests[1], null);
            privacy.Accept.Execute(null);
            privacy.OnClosed();
            // The pause gives the wizard time to post any further dialog; the count staying at 2
            // shows the declined newsletter was not asked again.
            Thread.Sleep(100);
            Assert.Equal(2, dispatcher.Requests.Count);
            Assert.True(store.GetUserSetting(GDPRSetting.PrivacyAndTerms));
        }
    }
}
