/*
 * Loads the news feed and the feed profile concurrently when the view model starts. Only when both
 * calls succeed does it publish feed rows and the profile image, raising a change notification for
 * each. The base constructor receives a fixed feed address.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Base;
    using Model;
    using IXTADOR.IxneLio.Shared.Business.ReturnResults;
    using IXTADOR.IxneLio.Shared.Model;
    using Navigation;
    using Services.Feed;

    [GoogleAnalytics("News")]
    [InternetConnectionRequired("NetForNews")]
    public class NewsFeedViewModel : FeedBaseViewModel
    {
        private readonly IFeedProvider _feedProvider;

        public NewsFeedViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
                                 IFeedProvider feedProvider)
            : base(dialogService, authenticationContext, "http://mobile.twitter.com/examplechessnews")
        {
            _feedProvider = feedProvider;
        }

        public override async void Start()
        {
            // Both tasks are started before anything is awaited, so the two requests run at the
            // same time rather than one after the other.
            var t1 = _feedProvider.GetNewsFeedAsync();
            var t2 = _feedProvider.GetNewsFeedProfileAsync();
            // The Result properties are read only inside this branch, after WhenAll has finished,
            // so reading them does not block. On failure, FeedItems and ProfileImage keep their
            // previous values.
            if (await InvokeService(() => Task.WhenAll(t1, t2)))
            {
                // Select is deferred, so a new set of FeedItemRow objects is created each time the
                // sequence is enumerated.
                feedItems = t1.Result.TwitterFeed.Select(n => new FeedItemRow(this, n));
                RaisePropertyChanged(() => FeedItems);
                profileImage = t2.Result.TwitterProfileUrl;
                RaisePropertyChanged(() => ProfileImage);
            }
            // Runs whether or not the load succeeded.
            base.Start();
        }
    }
}
