/*
 * Drives the screen for one training: it loads the training by its product id, finds the matching
 * store product, and works out whether the video is unlocked, what price to show and which banner
 * text to display. Init must set ProductId before Start runs. Start loads the training, and
 * UpdateView then sets up the embedded video player child view model and subscribes to download
 * started, progress and completion messages. The download handlers and the purchase flow change
 * flags on CurrentTraining and raise property changes so the banner properties are recomputed.
 * Free trainings count as already upgraded everywhere.
 */
using System;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.Trainings;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Services.FileDownloadManager;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.Network;
using System.Linq;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    [GoogleAnalytics("Training view")]
    public class TrainingViewModel : BaseViewModel
    #region Declarations

    {
        public event EventHandler VideoDownloaded;

        private readonly ITrainingsService _trainingsService;
        private readonly IUserInventory userInventory;
        private readonly IPurchasingService _purchasingService;
        private readonly IVideoDownloadManager _videoDownloadManager;
        private readonly IDialogCallbackService _dialogService;
        /// <summary>
        /// Purchases go through this service, while _purchasingService is only used to query
        /// product info for lifetime products.
        /// </summary>
        private readonly IExternalProductService _gameCenterProductService;
        private readonly IProductStore _productStore;

        /// <summary>
        /// These hold the tokens returned by the download manager subscriptions made in UpdateView.
        /// </summary>
        private MvxSubscriptionToken progressToken;
        private MvxSubscriptionToken fileDownloadedToken;
        private MvxSubscriptionToken downloadToken;
        /// <summary>
        /// The store product whose store id matches the training's ProductKey. It stays null when
        /// the training has no key or nothing matches, so no price is loaded and DoUpgrade does
        /// nothing.
        /// </summary>
        private LocalizedProduct _product;


        public CustomVideoViewModel CustomVideoViewModel;

        private MvxCommand upgrade;
        public ICommand Upgrade { get { return upgrade; } }

        #endregion

		#region Constructors

        public TrainingViewModel(ITrainingsService trainingsService, IDialogCallbackService dialogService, 
                                 IUserInventory userInventory, IPurchasingService purchasingService,
                                 IVideoDownloadManager videoDownloadManager, INetworkConnectionStatusProvider networkStatusProvider, IExternalProductService gameCenterProductService,
                                 IProductStore productStore, IAuthenticationContext authenticationContext):
            base(dialogService, authenticationContext)
        {
            _dialogService = dialogService;
            _trainingsService = trainingsService;


            this.userInventory = userInventory;
            _purchasingService = purchasingService;
            _videoDownloadManager = videoDownloadManager;
            _gameCenterProductService = gameCenterProductService;
            _productStore = productStore;


            // The command is enabled only once CanUpgrade sees product info; UpdateView raises
            // CanExecuteChanged after loading it.
            upgrade = new Command(DoUpgrade, CanUpgrade);

            CustomVideoViewModel = new CustomVideoViewModel(_dialogService, _videoDownloadManager, networkStatusProvider, authenticationContext);
            ChildViewModelList.Add(CustomVideoViewModel);
        }

        #endregion

        #region ViewModel methods

        /// <summary>
        /// If the training cannot be loaded, Start returns early and CurrentTraining stays unset,
        /// so UpdateView, which dereferences it, never runs. GetStoreId is called twice, with a
        /// null check first, so Equals is never called on a null id.
        /// </summary>
        public async override void Start()
        {
            base.Start();

            if (!await GetTraining())
                return;


            if (CurrentTraining.ProductKey != null)
                _product = _productStore.Get().FirstOrDefault(p => p.GetStoreId(App.SystemSettings.PlatformType) != null && p.GetStoreId(App.SystemSettings.PlatformType).Equals(CurrentTraining.ProductKey));

            //Default view state
            UpdateView();
        }


        private async void UpdateView()
        {
            // Unlocked is copied from AlreadyUpgraded only here.
            CurrentTraining.Unlocked = AlreadyUpgraded;




            if (!AlreadyUpgraded && _product != null)
            {
                // Lifetime products get their info, including the price, from the platform
                // purchasing service. Other categories build ProductInfo locally from the stored
                // name and price. If the service call yields null, Price stays empty and
                // CanUpgrade stays false.
                _productInfo = _product.ProductCategory == ProductCategory.LifeTime ? 
                    await InvokeService(() => _purchasingService.GetProductInfo(_product.GetStoreId(App.SystemSettings.PlatformType))) : new ProductInfo(_product.GetStoreId(App.SystemSettings.PlatformType), _product.Name, _product.Price.ToString());
                RaisePropertyChanged(() => Price);
                upgrade.RaiseCanExecuteChanged();
            }



            // Downloadable is true only for free or owned trainings. A paid training that is not
            // owned stays non-downloadable until a successful DoUpgrade sets IsDownloadable on the
            // child.
            var videoParam= new CustomVideoViewModelParameters
            {
                PlayOnline = false,
                Available = false,
                Downloadable = CurrentTraining.Free || AlreadyUpgraded,
                Password = CurrentTraining.Password,
                Url = CurrentTraining.Url,
                VideoFilename = CurrentTraining.VideoFilename,
                Image = CurrentTraining.ImageFilename,
                Title = CurrentTraining.Title
                
                
            };

            //Init the player with the training information
            CustomVideoViewModel.Init(videoParam);
            CustomVideoViewModel.Start();

            //player download manager init
            downloadToken = _videoDownloadManager.SubscribeToDownloadStarted(DownloadStarted);
            // The progress subscription is keyed by Url, but each handler still filters messages
            // by VideoFilename.
            progressToken = _videoDownloadManager.SubscribeToDownloadProgress(DownloadProgressChanged, CurrentTraining.Url);
            fileDownloadedToken = _videoDownloadManager.SubscribeToDownloadComplete(FileDownloadCompleted);

            //if the video is stored on the device
            var av = _videoDownloadManager.IsAvailable(CurrentTraining.VideoFilename);
            // IsAvailable returns a string, and any non-empty value means the file is already on
            // the device.
            CurrentTraining.Available = !String.IsNullOrEmpty(av);

        }

        #endregion

        #region Upgrade

        private bool CanUpgrade()
        {
            return !AlreadyUpgraded && _productInfo!=null;
        }

        /// <summary>
        /// DoUpgrade repeats the CanUpgrade checks and adds a _product check, because BuyTraining
        /// creates a command with no can-execute predicate. On success, the child is marked
        /// downloadable and the download starts at once. BannerVisible and ShowPrice are then
        /// re-read through AlreadyUpgraded, which asks userInventory.
        /// </summary>
        private async void DoUpgrade()
        {
            if (!AlreadyUpgraded && _productInfo != null && _product !=null)
            {
                PurchaseTransactionResult result = await InvokeService(() => _gameCenterProductService.PurchaseProduct(_product));

                // A failed purchase has already been shown by InvokeService and gives no result.
                if (result != null && result.Success)
                {
                    CustomVideoViewModel.IsDownloadable = true;
                    CustomVideoViewModel.DownloadVideoCommand.Execute(null);

                    RaisePropertyChanged(() => BannerVisible);
                    RaisePropertyChanged(() => ShowPrice);
                }
            }
        }

        /// <summary>
        /// This is recomputed on every read. Free returns early, so the inventory is never asked
        /// about a free training, whose _product may be null.
        /// </summary>
        public bool AlreadyUpgraded
        {
            get {
                if (CurrentTraining.Free)
                    return true;

                return userInventory.HasProduct(_product); }
        }
        #endregion

        #region Properties


        [ViewModelState]
        public string ProductId { get; private set; }
        /// <summary>
        /// Must be called before Start, because GetTraining looks the training up by ProductId.
        /// </summary>
        public void Init(string productId)
        {
            this.ProductId = productId;
        }



        public async Task<bool> GetTraining()
        {
            var result = await InvokeService(() => _trainingsService.GetTraining(ProductId));
            // On a null result the previous CurrentTraining is left unchanged and the caller gets
            // false.
            if (result == null)
                return false;

            this.CurrentTraining = result;

            return true;
        }

        public string SecondsLength
        {
            get
            {
                if (CurrentTraining == null) return String.Empty;

                var ts = TimeSpan.FromSeconds(CurrentTraining.SecondsLength);

                // TotalMinutes is cast rather than using Minutes, so hours fold into minutes. For
                // example, 125 seconds gives "2:05" followed by the localized minutes word, and
                // 3725 seconds gives "62:05".
                return string.Format("{0}:{1:00} {2}", (int)ts.TotalMinutes, ts.Seconds, Resources.GetString("Minutes"));
            }
        }

        private Training  _currentTraining;
        public Training CurrentTraining
        {
            get { return _currentTraining;}
            set
            {
                // SecondsLength is derived from the training, so its change is raised together
                // with CurrentTraining.
                _currentTraining = value;
                RaisePropertyChanged(() => CurrentTraining);
                RaisePropertyChanged(() => SecondsLength);
            }
        }

        /// <summary>
        /// A download in progress always shows the banner. Otherwise the banner shows only when the
        /// video is not on the device and the training is free or not owned. For example, an owned
        /// paid training that is not downloaded and not downloading hides the banner.
        /// </summary>
        public bool BannerVisible
        {
            get
            { 
                if (CurrentTraining.IsDownloading) return true;

                if (!CurrentTraining.Available && CurrentTraining.Free) return true;

                if (!CurrentTraining.Available && !AlreadyUpgraded) return true;

                return false;
            }
        }

        public Literal BannerTitle
        {
            get
            { return GetBannerText("FreeTitle", "DownloadTitle", "DecryptingTitle", "UnlockTrainingTitle", "PurchasedTitle"); }
        }


        public Literal BannerSubTitle
        {
            get
            { return GetBannerText("FreeText", "DownloadText", "DecryptingText", "UnlockTrainingText", "PurchasedText"); }
        }

        /// <summary>
        /// The parameters are resource keys, and both callers pass their title or text keys in the
        /// same order. Priority runs: downloading, download error, unlock for an unowned paid
        /// training, purchased for an owned paid training not yet on the device, otherwise the free
        /// key. For example, a free training that is idle gets "FreeTitle" and "FreeText".
        /// </summary>
        private Literal GetBannerText(string free, string download, string error, string unlock, string purchase)
        {
            Literal res = new Literal(free);

            if (CurrentTraining.IsDownloading) return new Literal(download);
            if (CurrentTraining.IsDownloadError) return new Literal(error);

            if (!CurrentTraining.Free && !AlreadyUpgraded)
            {
                res = new Literal(unlock);
            }
            else if (!CurrentTraining.Free && AlreadyUpgraded && !CurrentTraining.Available)
            {
                res = new Literal(purchase);
            }

            return res;
        }



        private ProductInfo _productInfo;

        /// <summary>
        /// Empty until UpdateView has loaded product info.
        /// </summary>
        public string Price
        {
            get
            {

                if (_productInfo != null)
                {
                    return _productInfo.Price;
                }
                return "";
            }
        }

        public bool ShowPrice
        {
            get { return !CurrentTraining.Free && !AlreadyUpgraded; }
        }

        public ICommand BuyTraining
        {
            get
            {
                // A new command with no can-execute check is built on each read, so DoUpgrade's
                // own guard is what prevents invalid purchases.
                return new Command(DoUpgrade);
            }
        }




        #endregion
  
        #region Download events


        private void DownloadStarted(FileDownloadStartedMessage message)
        {
            
            // Messages for other files are ignored.
            if(!message.FileName.Equals(CurrentTraining.VideoFilename)) return;

            // Only the first notice flips IsDownloading and raises the banner changes, so repeated
            // start messages do not refire them.
            if (!CurrentTraining.IsDownloading)
            {
                CurrentTraining.IsDownloading = true;


                RaisePropertyChanged(() => BannerTitle);
                RaisePropertyChanged(() => BannerSubTitle);
                RaisePropertyChanged(() => BannerVisible);
                    
            }
        }


        private void DownloadProgressChanged(FileDownloadProgressChangedMessage message)
        {
            if(!message.FileName.Equals(CurrentTraining.VideoFilename))return;

            // Progress messages without a value are ignored. Progress also sets IsDownloading, so
            // the banner updates even if the start message was not seen.
            if(!message.Progress.HasValue)return;

            if (!CurrentTraining.IsDownloading)
            {
                CurrentTraining.IsDownloading = true;


                RaisePropertyChanged(() => BannerTitle);
                RaisePropertyChanged(() => BannerSubTitle);
                RaisePropertyChanged(() => BannerVisible);

            }


  
        }

        private void FileDownloadCompleted(FileDownloadCompletedMessage message)
        {
            if(!message.FileName.Equals(CurrentTraining.VideoFilename))return;

            // After completion the training is on the device and not downloading, so BannerVisible
            // becomes false whatever the ownership state.
            CurrentTraining.IsDownloading = false;
            CurrentTraining.Available = true;

            RaisePropertyChanged(() => BannerTitle);
            RaisePropertyChanged(() => BannerSubTitle);
            RaisePropertyChanged(() => BannerVisible);
        }


        #endregion
    }
}
