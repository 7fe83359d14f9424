/*
 * Privacy dialog for a signed-in user, showing the logged-in text. Cancelling does not close it
 * directly: it opens an alert with a warning, and only a true answer signs the user out, clears
 * all web cookies and then runs the base cancel.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Services.WebView;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public class GDPRPrivacyLoginDialogViewModel : GDPRPrivacyDialogViewModel
    {
        private readonly IGDPRSettingsStore settingsStore;

        private readonly ICookieManager cookieManager;

        public GDPRPrivacyLoginDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IGDPRSettingsStore settingsStore, ICookieManager cookieManager) :
            base(dialogService, authenticationContext)
        {
            this.settingsStore = settingsStore;
            this.cookieManager = cookieManager;

            // The constructor also registers LoginAlertClosed for bool results passed to this view
            // model.
            this.RegisterCallback<bool>(b => LoginAlertClosed(b));
        }

        protected override string TextKey() => "PrivacyOverlayTextLoggedIn";

        public override void CancelCommand()
        {
            var dic = new Dictionary<string, string>();

            dic.Add("message", Resources.GetString("PrivacyOverlayNotAcceptedWarningTitle"));
            // The bundle carries the warning message and a showCancel flag for the alert.
            dic.Add("showCancel", bool.TrueString);

            this.ShowDialog<AlertViewModel, bool>(r => LoginAlertClosed(r), new Cirrious.MvvmCross.ViewModels.MvxBundle(dic));
        }

        /// <summary>
        /// async void, so callers do not wait for it. base.CancelCommand runs only after SignOut
        /// has finished, and a false result leaves the dialog open.
        /// </summary>
        private async void LoginAlertClosed(bool result)
        {
            if (result)
            {
                await AuthenticationContext.SignOut();

                cookieManager.RemoveAllCookies();

                base.CancelCommand();
            }
        }
    }
}
