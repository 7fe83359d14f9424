/*
 * The friends screen. Start builds three list view models, for invites, following and followers,
 * over the base class's dialog, authentication, country, social-cache and device-user services and
 * the current UserId. It registers all three as sub view models before base Start runs. The
 * invite, share and profile services are kept only so that the invite list can be built.
 */
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class FriendsViewModel : FriendsViewModelBase
    {
        /// <summary>
        /// These three services are held only until Start passes them to
        /// FriendsInviteListViewModel.
        /// </summary>
        private readonly IFacebookInviteService facebookInviteService;
        private readonly IShareIntentService shareIntentService;
        private readonly IUserProfileStore userProfileStore;

        public FriendsViewModel(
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
            // The invite list takes UserId before DeviceUserManager. The two follow lists below
            // take DeviceUserManager before UserId and UserName, so the argument order differs
            // between them.
            FriendsInviteList = new FriendsInviteListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerFindAndInvite"), SocialService, CountryHandler, this, UserId, DeviceUserManager,
                facebookInviteService, shareIntentService, userProfileStore);

            // The "FollowerYourFollowers" literal is passed to the following list and
            // "FollowerFollowingYou" to the followers list.
            FriendsFollowingList = new FriendsFollowingListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerYourFollowers"), SocialService, CountryHandler, this, DeviceUserManager, UserId,
                UserName);

            FriendsFollowersList = new FriendsFollowersListViewModel(dialogService, AuthenticationContext,
                new Literal("FollowerFollowingYou"), SocialService, CountryHandler, this, DeviceUserManager, UserId,
                UserName);

                // The array order is invite, followers, following, which differs from the order
                // the lists are built in. The array must be filled before base.Start() runs.
                subViewModels = new FriendsListViewModelBase[] {FriendsInviteList, FriendsFollowersList, FriendsFollowingList};

            base.Start();
        }
    }
}
