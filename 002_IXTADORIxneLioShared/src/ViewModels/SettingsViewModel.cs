/*
 * Backs the global settings screen: it reads the user's settings once, shows each option as text,
 * and opens a selection dialog when an option is tapped. Each dialog result goes to a matching
 * *Selected handler, which writes a changed value into the shared settings object, saves the whole
 * object and raises change notification for the text shown. Logout signs the user out, clears
 * cookies and refreshes the login-dependent state, then shows an alert whose closing closes this
 * screen. The other commands navigate to the profile or login screen, open the feedback email
 * dialog, or show the about, terms and privacy pages in a web view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.Cache;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.Email;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Services.UserSettingsProvider;
using IXTADOR.IxneLio.Shared.Services.WebView;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Global options")]
    public class SettingsViewModel : BaseViewModel
    {
        private readonly IAuthenticationContext authenticationContext;
        private readonly IUserSettingsService userSettingsService;
        private readonly ApplicationInformation applicationInformation;
        private readonly IPromotionalEventProvider eventProvider;
        private readonly ICookieManager cookieManager;
        /// <summary>
        /// The single settings instance, read in the constructor. Every display property reads it,
        /// and every *Selected handler edits it and passes the whole object to SaveSettings.
        /// </summary>
        private readonly UserSettings userSettings;
        private readonly IExternalProductService externalProductService;
        private IInAppBillingService inAppBillingService;
        private readonly INetworkConnectionStatusProvider networkConnectionStatusProvider;
        private readonly IDeviceActionsService deviceActionsService;

        private readonly MvxCommand goTutorial;
        /// <summary>
        /// Held in a field so that RaiseCanExecuteChanged in ProceedLogout reaches the same
        /// instance the UI is bound to. Most Go* properties instead return a new Command on every
        /// read.
        /// </summary>
        private readonly MvxCommand logoutCommand;
        private readonly MvxCommand consumePurchases;
        private ICommand restorePurchases;
        public ICommand reportBugCommand;

        public SettingsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IUserSettingsService userSettingsService, ApplicationInformation applicationInformation, IPromotionalEventProvider eventProvider,
            ICookieManager cookieManager, IExternalProductService externalProductService,
            INetworkConnectionStatusProvider networkConnectionStatusProvider, IDeviceActionsService deviceActionsService)
            : base(dialogService, authenticationContext)
        {
            this.authenticationContext = authenticationContext;
            this.userSettingsService = userSettingsService;
            this.applicationInformation = applicationInformation;
            this.eventProvider = eventProvider;
            this.cookieManager = cookieManager;
            this.externalProductService = externalProductService;
            this.networkConnectionStatusProvider = networkConnectionStatusProvider;
            this.deviceActionsService = deviceActionsService;
            this.userSettings = userSettingsService.GetSettings();

            // The lambda reads ShowTutorial01 when it runs, not when it is built, so the dialog
            // opens on the current value.
            this.goTutorial = new MvxCommand(() => this.OpenBoolSelectionDialog(userSettings.ShowTutorial01, Resources.GetString("TutorialHelp"), value => TutorialSelected(value)));
            // Only a signed-in user can log out.
            this.logoutCommand = new MvxCommand(ProceedLogout, () => IsUserLogged);

            // Registers, through the base view model, the same handlers that the dialog lambdas
            // below call directly.
            RegisterCallback<string>(value => LanguageSelected(value));
            RegisterCallback<bool>(value => OpponentsLastMoveSelected(value));
            RegisterCallback<bool>(value => LegalMovesSelected(value));
            RegisterCallback<bool>(value => SoundEffectsSelected(value));
            RegisterCallback<bool>(value => TutorialSelected(value));
            RegisterCallback<bool>(r => AlertClosed(r));
        }


        /// <summary>
        /// Uses the stored language value as a resource key, so the label is whatever the resources
        /// hold for that value.
        /// </summary>
        public string SelectedLanguageText
        {
            get { return Resources.GetString(userSettings.Currentlanguage); }
        }

        /// <summary>
        /// Each of these properties turns a stored bool into display text with ConvertToText, and
        /// each is refreshed by name from its matching *Selected handler.
        /// </summary>
        public string SoundEffects
        {
            get { return userSettings.SoundEffects.ConvertToText(); }
        }

        public string ShowLegalMoves
        {
            get { return userSettings.ShowLegalMoves.ConvertToText(); }
        }

        public string ShowTutorial
        {
            get { return userSettings.ShowTutorial01.ConvertToText(); }
        }

        public string ShowLastMoves
        {
            get { return userSettings.ShowOpponentsLastMove.ConvertToText(); }
        }

        public ICommand GoLanguage
        {
            get
            {
                return new Command(() => this.OpenLanguageSelectionDialog(userSettings.Currentlanguage, Resources.GetString("LanguageHelp"),
                    value => LanguageSelected(value)));
            }
        }

        public ICommand GoLastMoves
        {
            get
            {
                return new Command(() => this.OpenBoolSelectionDialog(userSettings.ShowOpponentsLastMove, Resources.GetString("ShowLastMoveHelp"),
                    value => OpponentsLastMoveSelected(value)));
            }
        }

        public ICommand GoLegalMoves
        {
            get
            {
                return new Command(
                    () => this.OpenBoolSelectionDialog(userSettings.ShowLegalMoves, Resources.GetString("LegalMovesHelp"), value => LegalMovesSelected(value)));
            }
        }

        public ICommand GoSounds
        {
            get { return new Command(() => this.OpenBoolSelectionDialog(userSettings.SoundEffects, Resources.GetString("SoundHelp"), value => SoundEffectsSelected(value))); }
        }

        public ICommand GoTutorial
        {
            get { return goTutorial; }
        }

        public ICommand Logout
        {
            get { return logoutCommand; }
        }

        public IMvxCommand ConsumePurchases
        {
            get   {    return consumePurchases;  }
        }

        private void ProceedLogout()
        {
            // Order matters: the user is cleared first, so IsUserLogged already reads false when
            // the notification and the CanExecute refresh below run, and the logout command then
            // disables itself.
            authenticationContext.SignOut();
            cookieManager.RemoveAllCookies();
            RaisePropertyChanged(() => IsUserLogged);
            logoutCommand.RaiseCanExecuteChanged();

            // Shows an alert without a cancel button, and its close result goes to AlertClosed,
            // which closes this settings screen.
            this.ShowDialog<AlertViewModel, bool>(r => AlertClosed(r), new MvxBundle(new Dictionary<string, string>
            {
                {"message", new Literal("LoggedOut").ToString()},
                {"showCancel", bool.FalseString}
            }));
        }

        /// <summary>
        /// The result is ignored, so any close of the alert closes this view model.
        /// </summary>
        public void AlertClosed(bool result)
        {
            Close(this);
        }

        public ICommand GoMyProfile
        {
            get
            {
                return new Command(() =>
                {
                    // Checked when the command runs: a signed-in user goes to the profile, and
                    // anyone else goes to the login screen.
                    ShowViewModel(IsUserLogged ? typeof (UserProfileViewModel) : typeof (LoginViewModel));
                });
            }
        }

        public ICommand GoSendFeedback
        {
            get
            {
                return new Command(() =>
                {
                    // Resolves the email service from the MvvmCross container on each tap, then
                    // passes the literal "Feedback", the configured feedback address and an empty
                    // string.
                    Mvx.Resolve<IEmailService>().ShowEmailDialog("Feedback", configuration.FeedbackEmail, string.Empty);
                });
            }
        }

        public ICommand GoAboutApp
        {
            get
            {
                // The HTML is requested from the page provider on every tap, using the platform
                // type and this app's version name, and is shown under the localized About title.
                return new Command(
                    () =>
                        this.ShowWebView(
                            Mvx.Resolve<IHtmlPageProvider>().GetAboutApp(App.SystemSettings.PlatformType,
                                applicationInformation.VersionName, false), Resources.GetString("About")));
            }
        }

        public ICommand GoTerms
        {
            get
            {
                return new Command(
                    () =>
                        this.ShowWebView(
                             Mvx.Resolve<IHtmlPageProvider>().GetTerms(), Resources.GetString("TermsConditions")));
            }
        }

        public ICommand GoPrivacy
        {
            get
            {
                return new Command(
                    () =>
                         this.ShowWebView( Mvx.Resolve<IHtmlPageProvider>().GetPrivacy(), Resources.GetString("Privacy")));
            }
        }

        public ICommand RestorePurchases
        {
            get { return restorePurchases; }
        }
        public ICommand ReportBugCommand
        {
            get { return reportBugCommand; }
        }


        public ICommand GoBack
        {
            // Closes without saving anything, because each change was already saved when it was
            // selected.
            get { return new Command(() => Close(this)); }
        }

        public bool IsUserLogged
        {
            // Derived from the authentication context on each read, so it needs an explicit
            // RaisePropertyChanged after sign-out.
            get { return authenticationContext.User != null; }
        }

        /// <summary>
        /// Saves and notifies only when the value changes. For example, if the stored value is true
        /// and the dialog returns true, nothing happens; if it returns false, the value is set to
        /// false, the whole settings object is saved and ShowLegalMoves is refreshed.
        /// </summary>
        protected void LegalMovesSelected(bool item)
        {
            if (!userSettings.ShowLegalMoves.Equals(item))
            {
                userSettings.ShowLegalMoves = item;
                userSettingsService.SaveSettings(userSettings);
                RaisePropertyChanged(() => ShowLegalMoves);
            }
        }

        /// <summary>
        /// Same change-only pattern; the property notified is ShowLastMoves, which is the text form
        /// of ShowOpponentsLastMove.
        /// </summary>
        protected void OpponentsLastMoveSelected(bool item)
        {
            if (!userSettings.ShowOpponentsLastMove.Equals(item))
            {
                userSettings.ShowOpponentsLastMove = item;
                userSettingsService.SaveSettings(userSettings);
                RaisePropertyChanged(() => ShowLastMoves);
            }
        }

        /// <summary>
        /// Same change-only pattern for sound effects, refreshing SoundEffects.
        /// </summary>
        public void SoundEffectsSelected(bool item)
        {
            if (!userSettings.SoundEffects.Equals(item))
            {
                userSettings.SoundEffects = item;
                userSettingsService.SaveSettings(userSettings);
                RaisePropertyChanged(() => SoundEffects);
            }
        }

        /// <summary>
        /// Same pattern; both GoTutorial and the registered bool callback call this.
        /// </summary>
        public void TutorialSelected(bool item)
        {
            if (!userSettings.ShowTutorial01.Equals(item))
            {
                userSettings.ShowTutorial01 = item;
                userSettingsService.SaveSettings(userSettings);
                RaisePropertyChanged(() => ShowTutorial);
            }
        }

        /// <summary>
        /// Currentlanguage must be non-null here, since Equals is called on it. Picking the current
        /// language again saves nothing.
        /// </summary>
        protected void LanguageSelected(string item)
        {
            var currentLanguage = userSettings.Currentlanguage;

            if (!currentLanguage.Equals(item))
            {
                userSettings.Currentlanguage = item;

                userSettingsService.SaveSettings(userSettings);

                // Refreshes every property rather than only SelectedLanguageText, so all bound
                // texts are read again after a language change.
                RaiseAllPropertiesChanged();
            }
        }
    }
}
