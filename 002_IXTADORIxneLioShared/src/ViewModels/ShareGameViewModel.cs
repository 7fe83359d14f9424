/*
 * Drives the screen that shares a finished chess game. Init turns the navigation parameters into
 * the age, the game id, the point transaction ids and the result-specific titles. StartShareView
 * uses the stored match id to fetch a game-specific link, then opens ShareViewModel with the link,
 * the captured image, the service name and a preset message. A separate path lets the user pick or
 * take a photo: the result is uploaded through the local profile picture store and shown as
 * UserImage. Both the registered callback and the dialog call end in PictureSelected.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [InternetConnectionRequired("NetForShare")]
    [GoogleAnalytics("Share result")]
    public class ShareGameViewModel : BaseViewModel
    {
        [ViewModelState]
        public string SinglePlayerMatchId { get; set; }

        [ViewModelState]
        public string TransactionId { get; set; }

        [ViewModelState]
        public RallaraAge Age { get; set; }

        [ViewModelState]
        public ChessGameResult GameResult { get; set; }

        [ViewModelState]
        public Literal ShareTitle { get; set; }

        [ViewModelState]
        public Literal ShareSubTitle { get; set; }

        [ViewModelState]
        public string GameId { get; set; }

        /// <summary>
        /// Not marked as view model state like the properties above; it is only passed on to
        /// ShareViewModel when sharing starts.
        /// </summary>
        public string CapturedImage { get; set; }
        
        /// <summary>
        /// Starts as the profile picture service's current URL and decides whether the chooser
        /// offers retake or take.
        /// </summary>
        private string _userImage;
        private readonly IShareServiceProvider _shareServiceProvider;
        private readonly IAuthenticationContext _authenticationContext;
        private readonly IUserProfileStore _userProfileStore;
        private readonly IProfilePictureService profilePictureService;
        private readonly ICommand addPicture;
        private readonly IUserGameCenter _userGameCenter;

        public ShareGameViewModel(IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            IShareServiceProvider shareServiceProvider,
            IUserProfileStore userProfileStore,
            IProfilePictureService profilePictureService,
            IUserGameCenter userGameCenter)
            : base(dialogService, authenticationContext)
        {
            // Picture chooser results come back through this callback as well as through the
            // lambda passed when the dialog is opened.
            RegisterCallback<PictureChooserResult>(s => PictureSelected(s));
            _shareServiceProvider = shareServiceProvider;
            _authenticationContext = authenticationContext;
            _userGameCenter = userGameCenter;
           _userProfileStore = userProfileStore;
           this.profilePictureService = profilePictureService;
            _userImage = this.profilePictureService.GetImageUrl();
            addPicture = new Command(ChooseProfileImage);
        }
        
        /// <summary>
        /// async void, so callers cannot await it; TransactionId and SinglePlayerMatchId may arrive
        /// after Init has returned. An age of 0 months skips everything, leaving the titles unset
        /// and SinglePlayerMatchId null.
        /// </summary>
        public async void Init(GameResultViewModelParameters parameters)
        {
            if (parameters.RallaraAgeInMonths != 0)
            {
                Age = new RallaraAge(parameters.RallaraAgeInMonths);
                GameId = parameters.GameId;

                if (!string.IsNullOrEmpty(parameters.GameId))
                {
                    // A null result leaves both ids unset, so StartShareView falls back to the
                    // configured game link.
                    PointTransactionResult result = await _userGameCenter.GetPointTransactionResult(parameters.GameId);
                    if (result != null)
                    {
                        TransactionId = result.PointsTransactionResult.Id;
                        SinglePlayerMatchId = result.PointsTransactionResult.SinglePlayerMatchId;
                    }
                }

                GameResult = parameters.GameResult;
                // There is no default branch; a result outside Win, Lose and Draw leaves all three
                // titles unset.
                switch (GameResult)
                {
                    case ChessGameResult.Win:
                        // The subtitle literal takes the age's display string as an argument
                        // alongside its key.
                        ShareSubTitle = new Literal("WinText", Age.ToDisplayString());
                        ShareTitle = new Literal("WinTitle");
                        Title = new Literal("ShareWin");
                        break;
                    case ChessGameResult.Lose:
                        ShareSubTitle = new Literal("LoseText", Age.ToDisplayString());
                        ShareTitle = new Literal("LoseTitle");
                        Title = new Literal("ShareLose");
                        break;
                    case ChessGameResult.Draw:
                        ShareSubTitle = new Literal("DrawText", Age.ToDisplayString());
                        ShareTitle = new Literal("DrawTitle");
                        Title = new Literal("ShareDraw");
                        break;
                }
            }
        }

        public ICommand AddPicture
        {
            get
            {
                return addPicture;
            }
        }

        public bool ShowPoints
        {
            get
            {
                // Both a signed-in user and a non-empty GameId are needed; this also decides which
                // link StartShareView sends.
                return _authenticationContext.User != null && !string.IsNullOrEmpty(GameId);
            }
        }

        public Literal SharePoints
        {
            get
            {
                // Always an empty literal, whatever the game result.
                return new Literal("");
            }
        }
        /// <summary>
        /// The link starts as the configured game link and is replaced by the share service's
        /// game-specific URL when a match id is known. A null service result returns without
        /// navigating.
        /// </summary>
        public async void StartShareView(ShareViewModel.ShareServiceType serviceType)
        {
            string url = BusinessConfiguration.FromSharedEmbeddedResource().SharingGameLink;
            if (SinglePlayerMatchId != null)
            {
                ShareGameResult result = await InvokeService(()=>_shareServiceProvider.ShareGame(SinglePlayerMatchId));
                if (result == null)
                {
                    return;
                }
                url = result.Url();
            }
            string postMessage = "";
            // Only a won game shared on Twitter gets a preset message; otherwise the post starts empty.
            if (serviceType == ShareViewModel.ShareServiceType.Twitter && GameResult == ChessGameResult.Win)
            {
                postMessage = Resources.GetString("SharingWinTwitter");
            }
            
                // When ShowPoints is false, the general sharing link is sent and any game URL is
                // dropped. For example, a signed-out user with GameId "g1" gets SharingLink. The
                // service type travels as its enum name, which ShareViewModel.Init parses back.
                ShowViewModel<ShareViewModel>(new ShareViewModelParameters 
                {
                    ShareUrl = ShowPoints ? url : BusinessConfiguration.FromSharedEmbeddedResource().SharingLink,
                    CapturedImage = CapturedImage,
                    ServiceTypeString = serviceType.ToString(),
                    PostMessage = postMessage
                }); 

        }

        public string UserImage
        {
            get { return _userImage; }
            set
            {
                // Setting a suffixed value first means the two notifications report different
                // values, so a binding sees a change even when the same URL is assigned again.
                _userImage = value + "_";
                RaisePropertyChanged(() => UserImage);
                _userImage = value;
                RaisePropertyChanged(() => UserImage);
            }
        }

        public void ShareOnFacebook()
        {
            StartShareView(ShareViewModel.ShareServiceType.Facebook);
        }


        public void ShareOnTwitter()
        {
            StartShareView(ShareViewModel.ShareServiceType.Twitter);
        }

        #region Image handling

        private void ChooseProfileImage()
        {
            // Selecting a photo is always offered. When an image already exists, RetakePhoto is
            // added; with a null or empty UserImage, TakePhoto is added instead.
            PictureChooserOptions options = PictureChooserOptions.SelectPhoto;
            if (!string.IsNullOrEmpty(UserImage))
            {
                options |= PictureChooserOptions.RetakePhoto;
            }
            else
            {
                options |= PictureChooserOptions.TakePhoto;
            }

            GroupSelectionViewModelExtensions.OpenPictureChooserDialog(this, s => PictureSelected(s), options);
        }

        /// <summary>
        /// Only a dialog result of Picture triggers an upload, and any other result leaves the
        /// current image as it is.
        /// </summary>
        private async void PictureSelected(PictureChooserResult result)
        {
            // Reaches into the concrete service, which is the local store; a service of another
            // type gives null.
            var localProfilePictureStore = profilePictureService as LocalProfilePictureStore;
            if (result.DialogResult == PictureChooserDialogResult.Picture)
            {
               string imageUrl = await InvokeService(() => localProfilePictureStore == null ? null : localProfilePictureStore.Upload(result.PictureStream, "sharePhoto"));
               if (!string.IsNullOrEmpty(imageUrl))
               {
                   UserImage = imageUrl;
               }
            }
        }

        #endregion
    }
}
