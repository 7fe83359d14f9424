/*
 * One page of the community tutorial. The wizard passes a bundle with header and text resource
 * keys plus a last-page flag. Init wraps these in Literal values, which are kept as view model
 * state through LiteralConverter.
 */
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.WhatsNew.Socials
{
    public class WhatsNewSocialsDialogViewModel : WhatsNewDialogViewModelBase
    {
        [ViewModelState(typeof(LiteralConverter))]
        public Literal Header { get; set; }

        [ViewModelState(typeof(LiteralConverter))]
        public Literal Text { get; set; }

        [ViewModelState]
        public bool IsLast { get; set; }

        [ViewModelState(typeof(LiteralConverter))]
        public Literal NextButtonText { get; set; }

        public WhatsNewSocialsDialogViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext) : base(dialogService, authenticationContext, HighlightedSection.Default)
        {

        }

        /// <summary>
        /// The last page gets the OK button key and every other page gets the Next key. Only the
        /// keys are stored here, wrapped in Literal, not any resolved text.
        /// </summary>
        public void Init(WhatsNewSocialNavigationBundle navigationBundle)
        {
            Header = new Literal(navigationBundle.HeaderKey);
            Text = new Literal(navigationBundle.TextKey);
            IsLast = navigationBundle.IsLast;
            if (IsLast)
            {
                NextButtonText = new Literal("TutorialOkButton");
            }
            else
            {
                NextButtonText = new Literal("TutorialNext");
            }
        }

        /// <summary>
        /// Navigation parameters for this dialog. The parameterless constructor allows an empty
        /// bundle whose properties are set afterwards.
        /// </summary>
        public class WhatsNewSocialNavigationBundle
        {
            public string HeaderKey { get; set; }
            public string TextKey { get; set; }
            public bool IsLast { get; set; }

            public WhatsNewSocialNavigationBundle()
            { }

            public WhatsNewSocialNavigationBundle(string header, string text, bool isLast)
            {
                HeaderKey = header;
                TextKey = text;
                IsLast = isLast;
            }
        }
    }
}
