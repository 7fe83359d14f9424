using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
namespace IXTADOR.IxneLio.Shared.ViewModels.Social.Base
{
    public class FriendsViewModelBase : BaseViewModel, IFriendsViewModelHost
    {
        public FriendsFollowingListViewModel FriendsFollowingList;
        public FriendsFollowersListViewModel FriendsFollowersList;
        public FriendsInviteListViewModel FriendsInviteList;

        [ViewModelState]
        public FriendsViewType InitialView = FriendsViewType.Followers;

        protected readonly ICountryHandler CountryHandler;
        protected readonly ISocialCacheService SocialService;
        protected readonly IDeviceUserManager DeviceUserManager;

        protected IList<FriendsListViewModelBase> subViewModels; 
        [ViewModelState]
        public string UserId { get; set; }
        [ViewModelState]
        public string UserName { get; set; }

        public IList<FriendsListViewModelBase> SubViewModels
        {
            get { return subViewModels; }
        }
        
        public FriendsViewModelBase(
            IDialogCallbackService dialogService, 
            IAuthenticationContext authenticationContext, 
            ICountryHandler countryHandler,  
            ISocialCacheService socialService,
            IDeviceUserManager deviceUserManager): base(dialogService, authenticationContext)
        {
            CountryHandler = countryHandler;
            SocialService = socialService;
            DeviceUserManager = deviceUserManager;
        }

        void UpdateItems(string id, UserConnectionStatus status)
        {
            var aocm = FriendsInviteList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id).ToList();
            foreach (var aocms in aocm)
            {
                aocms.UserConnection.Status = status;
                aocms.Refresh();
            }

            var focm = FriendsFollowingList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id).ToList();
            foreach (var focms in focm)
            {
                focms.UserConnection.Status = status;
                focms.Refresh();
            }

            var ifcm = FriendsFollowersList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id).ToList();
            foreach (var ifcms in ifcm)
            {
                ifcms.UserConnection.Status = status;
                ifcms.Refresh();
            }
        }

        void UpdateReciprocatedItems(string id, UserConnectionStatus status)
        {
            var aocm = FriendsInviteList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id);
            foreach (var aocms in aocm)
            {
                aocms.UserConnection.ReciprocatedStatus = status;
                aocms.Refresh();
            }

            var focm = FriendsFollowingList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id).ToList();
            foreach (var focms in focm)
            {
                focms.UserConnection.ReciprocatedStatus = status;
                focms.Refresh();
            }

            var ifcm = FriendsFollowersList.ItemsSource.Where(i => i.UserConnection != null && i.UserConnection.Id == id).ToList();
            foreach (var ifcms in ifcm)
            {
                ifcms.UserConnection.ReciprocatedStatus = status;
                ifcms.Refresh();
            }
        }

        public void Init(int pageId, string userId, string userName)
        {
            InitialView = (FriendsViewType) pageId;
            UserId = userId;
            UserName = userName;
        }

        public override void Start()
        {
            base.Start();
            RaisePropertyChanged(() => SubViewModels);
        }
        #region Friends

        public async Task RequestFollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => SocialService.RequestFollow(item.UserConnection.Id, item.UserConnection));
            if(result != null && result.StatusCode == 0) 
            {
                UpdateItems(item.UserConnection.Id, result.currentStatus);
                if (result.currentStatus == UserConnectionStatus.Requested && UserId == AuthenticationContext.User.Id)
                {
                    FriendsFollowingList.RemoveFromSuggestions(item);
                    var newitem = new FriendsListItemViewModel(dialogService, AuthenticationContext, item.UserConnection, FriendsRowType.Default, CountryHandler, this, DeviceUserManager);
                    FriendsFollowingList.AddToFollowing(newitem);
                    item = null;
                }
            }
        }

        public async Task Unfollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => SocialService.Unfollow(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                UpdateItems(item.UserConnection.Id, result.currentStatus);
                if(result.currentStatus == UserConnectionStatus.None)
                {
                    FriendsFollowingList.RemoveFromFollowing();
                }
            }
        }

        public async Task AcceptFollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => SocialService.AcceptFollow(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                var itemFollower = new FriendsListItemViewModel(dialogService, AuthenticationContext, item.UserConnection, FriendsRowType.Default, CountryHandler, this, DeviceUserManager);
                FriendsFollowersList.RemovePending(item);
                FriendsFollowersList.AddFollower(itemFollower);
                UpdateReciprocatedItems(item.UserConnection.Id, result.currentStatus);
            }
        }

        public async Task DeclineFollow(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => SocialService.DeclineFollow(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                FriendsFollowersList.RemovePending(item);
                UpdateReciprocatedItems(item.UserConnection.Id, result.currentStatus);
            }
        }

        public async Task UnBlock(IFriendsListItemViewModel item)
        {
            var result = await InvokeService(() => SocialService.UnBlock(item.UserConnection.Id));
            if (result != null && result.StatusCode == 0)
            {
                UpdateReciprocatedItems(item.UserConnection.Id, result.currentStatus);
            }
        }

        public async Task RefreshViews()
        {
            foreach (FriendsListViewModelBase vm in SubViewModels)
            {
                await vm.RefreshSource();
            }
        }

        #endregion
    }
}
