/*
 * Loads a Twitter timeline and the account's profile image for the feed screen, then publishes
 * them to the bindings inherited from FeedBaseViewModel. Both requests start together and are
 * awaited as one through InvokeService. Their results are read only when InvokeService reports
 * success, and each result is applied independently of whether the other is null.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Navigation;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.Feed;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	[InternetConnectionRequired("NetForTwitter")]
	[GoogleAnalytics("Twitter")]
	public class TwitterFeedViewModel : FeedBaseViewModel
	{
        private readonly IFeedProvider _feedProvider;

		public TwitterFeedViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, IFeedProvider feedProvider) : base(dialogService, authenticationContext, "http://mobile.twitter.com/sampleplayer")
		{
            _feedProvider = feedProvider;
		}

		public override async void Start()
		{
		    // Both tasks are started before anything is awaited, so the two requests run in
		    // parallel.
		    var t1 = _feedProvider.GetTwitterFeedAsync();
		    var t2 = _feedProvider.GetTwitterFeedProfileAsync();
			if (await InvokeService(() => Task.WhenAll(t1, t2)))
			{
				if (t1.Result != null)
				{
					// The first row is a header built from an empty TwitterFeed and sits before
					// the fetched tweets.
					var items = new List<FeedItemRow>
					{
						new FeedItemRow(this, new TwitterFeed())
						{
							IsHeader = true
						}
					};
                    
                    items.AddRange(t1.Result.TwitterFeed.Select(t => new FeedItemRow(this, t)));
					feedItems = items;

					RaisePropertyChanged(() => FeedItems);
				}

				if (t2.Result != null)
				{
					profileImage = t2.Result.TwitterProfileUrl;
					RaisePropertyChanged(() => ProfileImage);
				}
			}

			// The base Start runs whether or not the load succeeded.
			base.Start();
		}
	}
}
