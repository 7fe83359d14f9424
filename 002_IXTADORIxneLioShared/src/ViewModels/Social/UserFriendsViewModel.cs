/*
 * A friends screen like the other one, with one difference. Start builds the invite, following and
 * followers list view models in the same way, but registers only the followers and following lists
 * in subViewModels before calling base Start. The injected invite, share and profile services go
 * only to the invite list.
 */
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class UserFriendsViewModel : FriendsViewModelBase
    {
        /// <summary>
        /// These three services are only passed on to FriendsInviteListViewModel in Start.
        /// </summary>
        private readonly IFacebookInviteService facebookInviteService;
        private readonly IShareIntentService shareIntentService;
        private readonly IUserProfileStore userProfileStore;

        public UserFriendsViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            ICountryHandler countryHandler,
            ISocialCacheService socialService,
            IDeviceUserManager deviceUserManager,
            IFacebookInviteService facebookInviteService,
            IShareIntentService shareIntentService,
            IUserProfileStore userProfileStore)
            : base(dialogService, authenticationContext, countryHandler, socialService, deviceUserManager)
        {
            this.facebookInviteService = facebookInviteService;
            this.shareIntentService = shareIntentService;
            this.userProfileStore = userProfileStore;
        }

        public override void Start()
        {
            // The invite list is still built and assigned to FriendsInviteList even though it is
            // left out of subViewModels below.
            FriendsInviteList = new FriendsInviteListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerFindAndInvite"), SocialService, CountryHandler, this, UserId, DeviceUserManager,
                facebookInviteService, shareIntentService, userProfileStore);

            // The following list gets "FollowerYourFollowers" and the followers list gets
            // "FollowerFollowingYou". In both, the arguments run DeviceUserManager, UserId,
            // UserName.
            FriendsFollowingList = new FriendsFollowingListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerYourFollowers"), SocialService, CountryHandler, this, DeviceUserManager, UserId,
                UserName);

            FriendsFollowersList = new FriendsFollowersListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerFollowingYou"), SocialService, CountryHandler, this, DeviceUserManager, UserId,
                UserName);

            // Only two entries, followers then following. The invite list is not part of this
            // array, which is set before base.Start() is called.
            subViewModels = new FriendsListViewModelBase[] {FriendsFollowersList, FriendsFollowingList};

            base.Start();
        }
    }
}
