/*
 * Base view model for feed screens. It exposes feed rows and a profile image that subclasses fill
 * through protected fields. It also provides a command that asks the view to open a browser.
 * Running the command raises the BrowserRequested interaction, which a bound view handles, with
 * the URL given at construction.
 */
using System.Windows.Input;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class FeedBaseViewModel : BaseViewModel
    {
        protected IEnumerable<FeedItemRow> feedItems;
        protected string profileImage;

        public IEnumerable<FeedItemRow> FeedItems
        {
            get { return feedItems; }
        }

        public string ProfileImage
        {
            get { return profileImage; }
        }

        readonly MvxInteraction<string> browserRequested = new MvxInteraction<string>();

        readonly ICommand openBrowserCommand;

        public ICommand OpenBrowserCommand
        {
            get { return openBrowserCommand; }
        }

        public IMvxInteraction<string> BrowserRequested
        {
            get { return browserRequested; }
        }

        protected FeedBaseViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, string urlToNavigateTo) 
            : base(dialogService, authenticationContext)
        {
            // The URL is captured once in the lambda, so every run of the command raises that same
            // value.
            openBrowserCommand = new Command(()=>
                browserRequested.Raise(urlToNavigateTo)
            );
        }
    }
}
