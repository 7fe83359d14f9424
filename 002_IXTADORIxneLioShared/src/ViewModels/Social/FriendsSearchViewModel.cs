/*
 * A dialog view model that searches players by text and lists them as friend rows. Search sends
 * the text to the social cache service only when it is longer than two characters, turns each
 * returned connection into a FriendsListItemViewModel, and then raises the computed visibility
 * flags. Each row gets this instance as its IFriendsViewModelHost, which exposes RequestFollow,
 * Unfollow and UnBlock. A successful follow or unfollow sets the dialog result to true. The
 * searchPerformed flag keeps both hints hidden until the first search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class FriendsSearchViewModel : BaseDialogViewModel<bool>, IFriendsViewModelHost
    {
        /// <summary>
        /// Set to true by the first Search call and never reset, not even by the clear command, so
        /// the hints stay possible for the rest of the dialog's life.
        /// </summary>
        private bool searchPerformed;

        private string searchText;

        protected ICommand selectItemCommand;

        protected ICommand clearCommand;

        private ICommand searchCommand;

        private readonly ISocialCacheService socialsService;
        
        private readonly ICountryHandler countryHandler;

        private readonly IDeviceActionsService deviceActionsService;

        private readonly IDeviceUserManager deviceUserManager;

        public FriendsSearchViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, ISocialCacheService socialsService,
            ICountryHandler countryHandler, IDeviceActionsService deviceActionsService, IDeviceUserManager deviceUserManager)
            : base(dialogService, authenticationContext)
        {
            this.socialsService = socialsService;
            this.countryHandler = countryHandler;
            this.deviceActionsService = deviceActionsService;
            this.deviceUserManager = deviceUserManager;
            // Starts as an empty list so NoResultsVisible, SearchTextToShortVisible and HasResults
            // can read Count before any search without hitting null.
            ItemsSource = new List<IFriendsListItemViewModel>();
            clearCommand = new Command(ClearUsingCommand);
            searchCommand = new Command(Search);
            // A found player's row opens that player's profile.
            selectItemCommand = new Command<IFriendsListItemViewModel>(item => ShowViewModel<UserStatisticsViewModel>(new { userId = item.UserConnection.Id, country = item.Subtitle }));
        }
        
        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                searchText = value;
                RaisePropertyChanged(() => SearchText);
            }
        }

        public bool NoResultsVisible
        {
            get
            {
                // For example, searching "abc" with zero matches gives true, while "ab" gives
                // false here and is reported by SearchTextToShortVisible instead, so the two hints
                // never show together.
                return searchPerformed && !SearchText.IsNullOrEmpty() && SearchText.Length > 2 && ItemsSource.Count == 0;
            }
        }

        public bool SearchTextToShortVisible
        {
            get
            {
                // The hint needs an empty list, so if an earlier search filled the list and the
                // text is then shortened, the old rows stay and the hint stays hidden.
                if (searchPerformed && (SearchText.IsNullOrEmpty() || SearchText.Length <= 2))
                {
                    return ItemsSource.Count == 0;
                }
                return false;
            }
        }

        public bool HasResults
        {
            get
            {
                return ItemsSource.Any();
            }
        }

        private IList<IFriendsListItemViewModel> itemsSource;

        public IList<IFriendsListItemViewModel> ItemsSource
        {
            get
            {
                return itemsSource;
            }
            set
            {
                itemsSource = value;
                RaisePropertyChanged(() => ItemsSource);
            }
        }

        public ICommand SelectItemCommand
        {
            get { return selectItemCommand; }
        }

        public ICommand ClearCommand
        {
            get { return clearCommand; }
        }

        public ICommand SearchCommand
        {
            get { return searchCommand; }
        }

        /// <summary>
        /// Start is async void, so its caller cannot await it; base.Start runs first through
        /// InitializeViewModel, then the empty StartAsync.
        /// </summary>
        public override async void Start()
        {
            InitializeViewModel();
            await StartAsync();
        }

        public async Task StartAsync()
        {
        }

        public async Task RequestFollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => this.socialsService.RequestFollow(item.UserConnection.Id, item.UserConnection));
            // A status code of 0 counts as success; a null result or any other code leaves the row
            // and the dialog result unchanged.
            if (result != null && result.StatusCode == 0)
            {
                item.UserConnection.Status = result.currentStatus;
                item.Refresh();
                // Signals to the dialog's caller that a follow relationship changed.
                this.SetResult(true);
            }
        }

        public async Task Unfollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => this.socialsService.Unfollow(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                item.UserConnection.Status = result.currentStatus;
                item.Refresh();
                this.SetResult(true);
            }
        }

        public async Task UnBlock(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => this.socialsService.UnBlock(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                // Unblocking updates ReciprocatedStatus rather than Status and, unlike follow and
                // unfollow, does not set the dialog result.
                item.UserConnection.ReciprocatedStatus = result.currentStatus;
                item.Refresh();
            }
        }


        public async Task AcceptFollow(IFriendsListItemViewModel item)
        {

        }

        public async Task DeclineFollow(IFriendsListItemViewModel item)
        {

        }
        
        public async Task RefreshViews()
        {
            
        }

        /// <summary>
        /// Only text longer than two characters is sent; shorter text only shows the hint.
        /// </summary>
        private async void Search()
        {
            // Text of two characters or fewer skips the keyboard hide and the service call, but
            // still falls through to set searchPerformed so the too-short hint can appear.
            if (!SearchText.IsNullOrEmpty() && SearchText.Length > 2)
            {
                deviceActionsService.HideKeyboard();
                var result = await InvokeService(() => socialsService.Search(SearchText));
                if (result != null && result.StatusCode == 0)
                {
                    // A new list is assigned rather than filled in place, so the ItemsSource
                    // setter raises its change notification; on a failed call the previous results
                    // stay.
                    ItemsSource = result.UserConnections.Select(c => (IFriendsListItemViewModel) new FriendsListItemViewModel(dialogService, AuthenticationContext, c, FriendsRowType.Default, countryHandler, this, deviceUserManager)).ToList();
                }
            }
            // The three flags are computed properties with no notifications of their own, so they
            // are raised here after every search attempt, whichever branch ran.
            searchPerformed = true;
            RaisePropertyChanged(() => NoResultsVisible);
            RaisePropertyChanged(() => SearchTextToShortVisible);
            RaisePropertyChanged(() => HasResults);
        }

        private void ClearUsingCommand()
        {
            // Only the text is cleared; ItemsSource and the hint flags keep their last values
            // until the next search.
            this.SearchText = string.Empty;
        }

        private void InitializeViewModel()
        {
            base.Start();
        }
    }
}
