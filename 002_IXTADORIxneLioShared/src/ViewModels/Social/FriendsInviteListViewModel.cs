/*
 * Backs the friend-invite screen with commands that open the friend search dialog, show the
 * Facebook app invite dialog or share an invitation text, plus localized labels for the two invite
 * buttons. When started with a signed-in user, it fetches follow suggestions through the inherited
 * service invoker. It then replaces the list with a group header followed by one row per
 * suggestion. A true result from the search dialog asks the host to refresh its views.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Cirrious.MvvmCross.ViewModels;

using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Services.Share;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social {
    public class FriendsInviteListViewModel : FriendsListViewModelBase {
        #region Properties
        /// <summary>
        /// Services kept only by this subclass; the dialog, authentication, socials, country and
        /// host dependencies are passed on to the base class.
        /// </summary>
        readonly IDeviceUserManager deviceUserManager;
        readonly IFacebookInviteService facebookInviteService;
        readonly IShareIntentService shareIntentService;
        readonly IUserProfileStore userProfileStore;

        ICommand openSearch;
        ICommand facebookInvite;
        ICommand shareIntent;
        Literal smsEmailInviteText;
        Literal facebookInviteText;

        public ICommand OpenSearch { get { return this.openSearch; } }
        public ICommand FacebookInvite { get { return this.facebookInvite; } }
        public ICommand ShareIntent { get { return this.shareIntent; } }
        public Literal SmsEmailInviteText { get { return this.smsEmailInviteText; } }
        public Literal FacebookInviteText { get { return this.facebookInviteText; } }
        #endregion

        #region Constructors
        public FriendsInviteListViewModel(
            IDialogCallbackService dialogService,
            IAuthenticationContext authenticationContext,
            Literal title,
            ISocialsService socialsService,
            ICountryHandler countryHandler,
            IFriendsViewModelHost viewModelHost,
            string userId,
            IDeviceUserManager deviceUserManager,
            IFacebookInviteService facebookInviteService,
            IShareIntentService shareIntentService,
            IUserProfileStore userProfileStore)
            : base(dialogService, authenticationContext, title, socialsService, countryHandler, viewModelHost, userId) {
            this.deviceUserManager = deviceUserManager;
            this.facebookInviteService = facebookInviteService;
            this.shareIntentService = shareIntentService;
            this.userProfileStore = userProfileStore;
            // Registers the same handler the search command uses, so a true result reaching this
            // view model through a callback also refreshes the host views.
            RegisterCallback<bool>(res => SearchClosed(res));

            this.openSearch = new Command(() => ShowDialog<FriendsSearchViewModel, bool>(res => SearchClosed(res)));

            this.facebookInvite = new Command(ShowFacebookAppInviteDialog);
            this.facebookInviteText = new Literal("FollowerInviteFacebook");

            this.shareIntent = new Command(ShowShareIntent);
            this.smsEmailInviteText = new Literal("FollowerInviteSmsEmail");
        }

        void ShowFacebookAppInviteDialog() {
            // When no Facebook invite service was supplied, the command does nothing.
            if (facebookInviteService != null) {
                facebookInviteService.ShowAppInviteDialog();
            }
        }

        void ShowShareIntent() {
            if (shareIntentService != null) {
                // The localized sharing text is used as a format string: placeholder 0 receives
                // the invite link and placeholder 1 the nickname from the stored user profile.
                shareIntentService.ShareText(string.Format(new Literal("SMSEmailSharingText").ToString(), "https://app-invite.example/0000000000", userProfileStore.Get().Nickname));
            }
        }


        /// <summary>
        /// Only a true result refreshes the host; a false result leaves every list as it is.
        /// </summary>
        async Task SearchClosed(bool result) {
            if (result) {
                await this.viewModelHost.RefreshViews();
            }
        }
        #endregion

        #region BaseViewModel
        public override async void Start()
        {
            base.Start();
        }

        public override async Task StartAsync() {
            // With no signed-in user, no request is made and ItemsSource keeps whatever it held
            // before.
            if (this.AuthenticationContext.User != null) {
                var suggestionsResult = await InvokeService<DictionaryUserConnectionsResult>(InvokeGetSuggestions, false);

                // A null result or any status code other than 0 leaves the current list untouched.
                if (suggestionsResult != null && suggestionsResult.StatusCode == 0) {
                    // Each dictionary entry becomes one default-style row; only the value is used
                    // and the key is ignored.
                    var items = suggestionsResult.UserSuggestions.Select(item => CreateItem(item)).ToList();

                    var groupFollowSuggest = new FriendsListGroupItemViewModel(this.dialogService, this.AuthenticationContext, new Literal("FollowerSuggestionsForYou"), this.viewModelHost, this.deviceUserManager);

                    var joinedItems = new System.Collections.Generic.List<IFriendsListItemViewModel>();

                    // The header goes first so the suggestions sit under it; for example, three
                    // suggestions give a collection of four items.
                    joinedItems.Add(groupFollowSuggest);
                    joinedItems.AddRange(items);

                    // Assigns a new collection instead of adding to the old one, so each
                    // successful start replaces the earlier suggestions.
                    ItemsSource = new System.Collections.ObjectModel.ObservableCollection<IFriendsListItemViewModel>(joinedItems);
                }
            }
        }

        async Task<DictionaryUserConnectionsResult> InvokeGetSuggestions() {
            var suggestionsResult = await this.socialsService.GetSuggestions();
            return suggestionsResult;
        }

        /// <summary>
        /// Builds a plain friends row, not the suggestion subclass, so these rows do not implement
        /// the suggestions interface.
        /// </summary>
        FriendsListItemViewModel CreateItem(System.Collections.Generic.KeyValuePair<string, UserConnectionResult> item) {
            return new FriendsListItemViewModel(this.dialogService, this.AuthenticationContext, item.Value, FriendsRowType.Default, this.countryHandler, viewModelHost, this.deviceUserManager);
        }
        #endregion
    }
}
