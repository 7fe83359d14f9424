/*
 * First JALNETRO dialog, with a body built as spannable text. It has one localized subtitle and a
 * single link whose action, at the same list position, opens a campaign web page. Buttons and the
 * bool result come from JALNETRODialogViewModel.
 */
using System;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.JALNETRO
{
    public class JALNETROInitialDialogViewModel : JALNETRODialogViewModel, ISpannableTextBuilder
    {
        public JALNETROInitialDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext)
        {
        }

        /// <summary>
        /// The index is ignored, so the same subtitle is returned for every index.
        /// </summary>
        public string GetLocalizedText(int index)
        {
            return Resources.GetString("EqualityModal1Subtitle");
        }

        public List<string> GetLocalizedLinkTexts(int index)
        {
            return new List<string>
            {
                 Resources.GetString("EqualityModal1SubtitleLink")
            };
        }

        public List<Action> GetLocalizedLinkActions(int index)
        {
            return new List<Action>
            {
                 GoToCampaign
            };
        }
        private void GoToCampaign()
        {
            ShowWebPage("http://campaign.example");
        }

    }
}
