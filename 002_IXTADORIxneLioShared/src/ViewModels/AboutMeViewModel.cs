/*
 * Backs the about-me screen. It offers commands that open the story, news feed and Twitter feed
 * screens and a command that opens a sponsor link in the browser. It also drives an embedded video
 * player. The constructor builds the commands and a child CustomVideoViewModel and registers the
 * child in ChildViewModelList. Start looks up the configured video by a fixed product id and
 * passes its password, resolved URL, file names and a title to the child's Init. The sponsors
 * section is visible only while the current promotional events are not ads-free.
 */
using System;
using System.Linq;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("About me")]
    public class AboutMeViewModel : BaseViewModel
    {
        /// <summary>
        /// Product id that Start looks for among the configured videos.
        /// </summary>
        private const string VideoKey = "AboutMeVideo";

        private readonly ICommand myStory;
        private readonly ICommand newsFeed;
        private readonly ICommand twitterFeed;
        private readonly IDialogCallbackService dialogService;
        private readonly IVideoDownloadManager videoDownloadManager;
        private readonly IPromotionalEventProvider eventProvider;
        private readonly IVideoQualityResolver videoQualityResolver;
        private readonly IDeviceActionsService deviceActionsService;
        public CustomVideoViewModel CustomVideoViewModel;

        public AboutMeViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext,
            IVideoDownloadManager videoDownloadManager, IPromotionalEventProvider eventProvider,INetworkConnectionStatusProvider networkStatusProvider, IVideoQualityResolver videoQualityResolver, IDeviceActionsService deviceActionsService)
            : base(dialogService, authenticationContext)
        {
            this.dialogService = dialogService;
            this.videoDownloadManager = videoDownloadManager;
            this.eventProvider = eventProvider;
            this.videoQualityResolver = videoQualityResolver;
            this.deviceActionsService = deviceActionsService;
            // Each of these commands navigates to its view model with no parameters.
            this.myStory = new Command(() => ShowViewModel<MyStoryViewModel>());
            this.newsFeed = new Command(() => ShowViewModel<NewsFeedViewModel>());
            this.twitterFeed = new Command(() => ShowViewModel<TwitterFeedViewModel>());
			this.sponsorLink = new Command(ShowSponsorLink);

            // The child shares this view model's dialog service and authentication context.
            this.CustomVideoViewModel = new CustomVideoViewModel(this.dialogService,
                this.videoDownloadManager, networkStatusProvider, AuthenticationContext);
            ChildViewModelList.Add(this.CustomVideoViewModel);
        }

        public override void Start()
        {
            base.Start();

            // SingleOrDefault throws if more than one video has this product id; if none has it,
            // the null result is turned into an exception below.
            var video = configuration.Videos.SingleOrDefault(x => x.ProductId == VideoKey);

            if (video == null)
                throw new ArgumentOutOfRangeException(string.Format("Can't find Video with name: {0}", VideoKey));

            // Set up as a downloadable video that isn't marked available and won't play online;
            // the URL goes through the quality resolver instead of being used as configured.
            var customVideoViewModelParameters = new CustomVideoViewModelParameters
            {
                PlayOnline = false,
                Available = false,
                Downloadable = true,
                Password = video.Password,
                Url =  this.videoQualityResolver.ResolveUrl(video.Url),
                VideoFilename = video.VideoFilename,
                Image = video.ImageFilename,
                Title = "About me"

            };

            this.CustomVideoViewModel.Init(customVideoViewModelParameters);
        }

        public ICommand MyStory
        {
            get { return this.myStory; }
        }

        public ICommand NewsFeed
        {
            get { return this.newsFeed; }
        }

        public ICommand TwitterFeed
        {
            get { return this.twitterFeed; }
        }

        public bool SponsorsVisible
        {
            // Reads the current event settings on every get, so the value tracks them without any
            // change notification of its own.
            get { return !this.eventProvider.CurrentEventsSettings.IsAdsFree; }
        }

		private readonly ICommand sponsorLink;

		public ICommand SponsorLink 
		{
			get 
			{
				return this.sponsorLink;
			}
		}

		private void ShowSponsorLink()
		{
            // The sponsor URL comes from the string resource named SponsorAboutPageLink.
            deviceActionsService.OpenBrowser(Resources.GetString("SponsorAboutPageLink"));
		}
    }
}
