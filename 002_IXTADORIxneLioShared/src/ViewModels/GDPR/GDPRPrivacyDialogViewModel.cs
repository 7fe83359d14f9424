/*
 * Privacy-and-terms consent dialog whose body is built as spannable text. GetLocalizedText returns
 * the subclass's text, and the link texts and link actions come back as parallel lists: the first
 * link opens the privacy page and the second the terms page in a web view. Header and button keys
 * are fixed here, so subclasses supply only TextKey.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Base;
using IXTADOR.IxneLio.Shared.Services.HtmlPageProvider;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using Cirrious.CrossCore;

namespace IXTADOR.IxneLio.Shared.ViewModels.GDPR
{
    public abstract class GDPRPrivacyDialogViewModel : GDPRDialogViewModel, ISpannableTextBuilder
    {
        public override string HeaderKey()
        {
            return "PrivacyOverlayTitle";
        }
        
        public override string AcceptButtonKey()
        {
            return "PrivacyOverlayButtonAccepted";
        }
        
        public override string CancelButtonKey()
        {
            return "PrivacyOverlayButtonNotAccepted";
        }
        
        public override GDPRSetting GetGDPRSetting()
        {
            return GDPRSetting.PrivacyAndTerms;
        }

        protected GDPRPrivacyDialogViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
        }

        protected abstract string TextKey();

        /// <summary>
        /// The index is ignored, so every index gets the same text.
        /// </summary>
        public string GetLocalizedText(int index)
        {
            return Resources.GetString(TextKey());
        }

        public List<string> GetLocalizedLinkTexts(int index)
        {
            // The order must match GetLocalizedLinkActions: position 0 is privacy and position 1
            // is terms, or links would open the wrong page.
            return new List<string>
            {
                 Resources.GetString("Privacy"),
                 Resources.GetString("TermsConditions")
            };
        }

        public List<Action> GetLocalizedLinkActions(int index)
        {
            return new List<Action>
            {
                 PrivacyClicked,
                 TermsConditionsClicked
            };
        }
        private void PrivacyClicked()
        {
            // The page provider is resolved from the container at click time, and the web view
            // title reuses the link's localized label.
            this.ShowWebView(Mvx.Resolve<IHtmlPageProvider>().GetPrivacy(), Resources.GetString("Privacy"));
        }

        private void TermsConditionsClicked()
        {
            this.ShowWebView(Mvx.Resolve<IHtmlPageProvider>().GetTerms(), Resources.GetString("TermsConditions"));
        }
    }
}
