/*
 * Plays a fixed intro video and offers a command that asks the user service for a hashed email. If
 * a non-empty hash comes back, it logs an analytics event, opens a web page carrying the hash and
 * shows a success alert. Otherwise a signed-out user is offered the login dialog and a signed-in
 * user is offered the profile screen. Start must find exactly one configured video with the
 * product id "WQVideo", and Init supplies the analytics label, which stays null if Init is never
 * called.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	using System;
	using System.Linq;
	using System.Windows.Input;
	using IXTADOR.IxneLio.Shared.Business;
	using IXTADOR.IxneLio.Shared.Business.ReturnResults;
	using IXTADOR.IxneLio.Shared.Business2;
	using IXTADOR.IxneLio.Shared.Model;
	using IXTADOR.IxneLio.Shared.Navigation;
	using IXTADOR.IxneLio.Shared.Services;
	using IXTADOR.IxneLio.Shared.Services.Analytics;
	using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
	using IXTADOR.IxneLio.Shared.Services.Network;
	using IXTADOR.IxneLio.Shared.ViewModels.Base;

	[GoogleAnalytics("Info")]
	public class JoinZenroLioViewModel : BaseViewModel
	{
		/// <summary>
		/// Start matches this against each video's ProductId; SingleOrDefault throws if two videos
		/// share it.
		/// </summary>
		public const string VideoKey = "WQVideo";
		public CustomVideoViewModel CustomVideoViewModel;
		private readonly IVideoQualityResolver videoQualityResolver;
		private readonly IUserService userService;
		private readonly IAnalyticsService analytics;
		private string label;

		public JoinZenroLioViewModel(IDialogCallbackService dialogCallbackService, 
			IAuthenticationContext authenticationContext,
			IVideoQualityResolver videoQualityResolver,
			INetworkConnectionStatusProvider networkStatusProvider,
			IVideoDownloadManager videoDownloadManager,
			IUserService userService,
			IAnalyticsService analytics) 
			: base(dialogCallbackService, authenticationContext)
		{
			this.userService = userService;
			this.analytics = analytics;
			this.videoQualityResolver = videoQualityResolver;
			// The child view model is created here but only configured when Start calls its Init.
			CustomVideoViewModel = new CustomVideoViewModel(this.dialogService, videoDownloadManager, networkStatusProvider, this.AuthenticationContext);
			ChildViewModelList.Add(CustomVideoViewModel);

			this.RegisterCallback<bool> (r => SignupEmail (r));
			this.RegisterCallback<bool> (r => SignupLogin (r));
			this.RegisterCallback<LoginDialogResult> (r => UserHasLoggedIn (r));
		}

		public void Init(string label)
		{
			this.label = label;
		}

		public override void Start()
		{
			base.Start();

			// SingleOrDefault gives null when nothing matches, which leads to the exception below.
			var video = configuration.Videos.SingleOrDefault(x => x.ProductId == JoinZenroLioViewModel.VideoKey);
			if (video == null)
            {
				throw new ArgumentOutOfRangeException(string.Format("Can't find Video with name: {0}", JoinZenroLioViewModel.VideoKey));
            }
			// The video is set to stream only, not marked available or downloadable, and its URL
			// passes through the quality resolver first.
			CustomVideoViewModelParameters cvmvp = new CustomVideoViewModelParameters()
			{
				PlayOnline = true,
				Available = false,
				Downloadable = false,
				Password = video.Password,
				Url = videoQualityResolver.ResolveUrl(video.Url),
				VideoFilename = video.VideoFilename,
				Image = video.ImageFilename,
				Title = "ZenroLio"
			};

			CustomVideoViewModel.Init(cvmvp);

		}

		public ICommand JoinZenroLio
		{
			get
			{
				// Each read of the property builds a new Command.
				return new Command(async () =>
				{
					var serviceResult = await this.InvokeService(() => this.userService.HashEmail(), false);
					// A failed call is treated the same as an empty hash, so both lead to the
					// prompts below.
					var encryptedEmail = serviceResult.StatusCode == ServiceResult.ResultStatus.Success ? serviceResult.Encrypted : null;

					if (string.IsNullOrWhiteSpace (encryptedEmail)) {
						// A null user means not signed in, so login comes first; a signed-in user
						// without a hash is sent towards the profile.
						if (AuthenticationContext.User == null)
							DisplaySignUpLogin ();
						else 
							DisplaySignupEmail ();
					} else {
						ActionSuccess (encryptedEmail);
					}
				});
			}
		}

		private void ActionSuccess(string email) {
			analytics.TrackEvent("ZenroLio", "Open URL", label, true);
			// The hash is inserted as-is into the last query parameter of the page address.
			ShowWebPage (string.Format ("https://www.zenroliovrc.com/iqc?utm_campaign=IQC&utm_source=ZendeLin&utm_medium=App&utm_content={0}", email));

			this.ShowAlert (new Literal ("WQSignupSuccess"));
		}

		private void DisplaySignupEmail()
		{
			this.ShowAlertDialog (new Literal ("WQSignupEmail"), r => SignupEmail (r), true);
		}

		private void SignupEmail(bool accepted) {
			if (accepted) {
				this.ShowViewModel<UserProfileViewModel> ();
			}
		}

		private void DisplaySignUpLogin()
		{
			this.ShowAlertDialog (new Literal ("WQSignupLogin"), r => SignupLogin (r), true);	
		}

		private void SignupLogin(bool accepted) {
			if (accepted) {
				// The login dialog's result goes to UserHasLoggedIn.
				base.ShowDialog<LoginViewModel, LoginDialogResult> (e => UserHasLoggedIn (e), null, null);	
			}

		}

		private void UserHasLoggedIn(LoginDialogResult res)
		{
		}
	}
}
