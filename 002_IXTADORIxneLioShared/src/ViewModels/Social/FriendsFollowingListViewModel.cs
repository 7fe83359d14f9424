/*
 * Shows the people a user follows as one flat list of rows: an optional suggestions header with
 * suggestion rows, then a following header whose title carries the followed count. StartAsync
 * loads the list from the socials service and replaces ItemsSource as a whole. AddToFollowing,
 * RemoveFromSuggestions and RemoveFromFollowing then edit that list and count in place, so they
 * rely on the header layout the load produced. followingCount and the following header's title are
 * shared state: each change to the count is followed by UpdateInsertionStrings so the visible
 * title matches.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;
using IXTADOR.IxneLio.Shared.Socials;

#endregion

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class FriendsFollowingListViewModel : FriendsListViewModelBase
    {
        #region Fields

        private readonly IDeviceUserManager deviceUserManager;
        private readonly string userName;
        /// <summary>
        /// Created anew on each successful load and null until then, so Contains checks against it
        /// are false before the first load.
        /// </summary>
        private FriendsListGroupItemViewModel suggestionsHeader;
        private FriendsListGroupItemViewModel followingHeader;
        /// <summary>
        /// Number shown in the following header's title through GetHeaderParams.
        /// </summary>
        private int followingCount;

        #endregion

        #region Constructors

        public FriendsFollowingListViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Literal title, ISocialsService socialsService, ICountryHandler countryHandler, IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager, string userId, string userName)
            : base(dialogService, authenticationContext, title, socialsService, countryHandler, viewModelHost, userId)
        {
            this.deviceUserManager = deviceUserManager;
            this.userName = userName;
            // Built once and reused across reloads; its title comes from GetFollowingLiteral,
            // which is null when no user is signed in.
            followingHeader = new FriendsListGroupItemViewModel(dialogService, authenticationContext, GetFollowingLiteral(), viewModelHost, deviceUserManager);
        }
        
        #endregion

        #region Public methods
	
        public void AddToFollowing(FriendsListItemViewModel newItem)
        {
            // Rows are matched by connection Id, and header rows without a connection are skipped
            // by the null check; newItem itself must carry a connection.
            IFriendsListItemViewModel[] existingItems = (from item in ItemsSource where item.UserConnection != null && item.UserConnection.Id == newItem.UserConnection.Id select item).ToArray();
            if (existingItems.Any())
                return;

            // An empty list has no header to anchor to, so the row simply goes first.
            if (ItemsSource.Count == 0)
            {
                ItemsSource.Insert(0, newItem);
                return;
            }

            int headerCount;
            bool added;
            // headerCount starts so that the following header is the one that brings it to 2: the
            // second header when suggestions are present, otherwise the first. Example:
            // [suggestions header, s1, following header, f1] reaches 2 at index 2 and inserts at
            // 3; [following header, f1] reaches 2 at index 0 and inserts at 1.
            if (ItemsSource.Contains(suggestionsHeader))
                headerCount = 0;
            else
                headerCount = 1;
            added = false;

            for (int index = 0; index < ItemsSource.Count; index++)
            {
                if (ItemsSource[index] is FriendsListGroupItemViewModel)
                {
                    headerCount++;
                    if (headerCount == 2)
                    {
                        ItemsSource.Insert(index + 1, newItem);
                        added = true;
                        // Rows with any other status, such as pending, are listed but leave the
                        // count unchanged.
                        if (newItem.UserConnection.Status != UserConnectionStatus.Following)
                            break;

                        followingCount++;
                        followingHeader.Title.UpdateInsertionStrings(GetHeaderParams());
                        break;
                    }
                }
            }

            // No header was found, so the row is placed at the top.
            if (!added)
            {
                ItemsSource.Insert(0, newItem);
            }
        }

        public void RemoveFromSuggestions(IFriendsListItemViewModel item)
        {
            // Removes the first row with the same connection Id, then drops the suggestions header
            // once no suggestion rows remain.
            IFriendsListItemViewModel existingItem = ItemsSource.FirstOrDefault(i => i.UserConnection != null && i.UserConnection.Id == item.UserConnection.Id);
            if (existingItem != null)
                ItemsSource.Remove(existingItem);
            bool hasSuggestions = ItemsSource.Any(i => i is IFriendsSuggestionsListItemViewModel);
            if (!hasSuggestions && ItemsSource.Contains(suggestionsHeader))
                ItemsSource.Remove(suggestionsHeader);
        }

        /// <summary>
        /// Only lowers the count and refreshes the header title; no row is removed here.
        /// </summary>
        public void RemoveFromFollowing()
        {
            followingCount--;
            followingHeader.Title.UpdateInsertionStrings(GetHeaderParams());
        }

        #endregion

        #region Overriden methods

        public override async void Start()
        {
            base.Start();
        }

        public override async Task StartAsync()
        {
            // Without a signed-in user nothing is loaded and ItemsSource keeps its current
            // content.
            if (AuthenticationContext.User == null)
                return;
            await InvokeService(GetFriendsListAsync, false);
        }
        
        #endregion
        
        #region Private methods

        private Literal GetFollowingLiteral()
        {
            if (AuthenticationContext.User == null)
                return null;
            // The resource key depends on whether the list belongs to the signed-in user; both
            // keys take their insertion strings from GetHeaderParams.
            return new Literal(UserId == AuthenticationContext.User.Id ? "FollowingPlayersYourFollowing" : "InspectPlayersFollowing", GetHeaderParams());
        }

	    private object[] GetHeaderParams()
	    {
            if (AuthenticationContext.User == null)
                return null;
            // Own list gives one parameter, the count; another user's list gives the user name,
            // then the count. The count is grouped by the current culture, e.g. 1234 becomes
            // "1,234" in English.
            return UserId == AuthenticationContext.User.Id ? new object[] { followingCount.ToString("N0") } : new object[] { userName, followingCount.ToString("N0") };
	    }

	    private async Task GetFriendsListAsync()
        {
            await Task.Delay(500);
            // Sends both the listed user's Id and the signed-in user's Id.
            DictionaryUserConnectionsResult result = await socialsService.GetFollowing(UserId, AuthenticationContext.User.Id);

            // Only status code 0 updates the list; any other result leaves the rows and count as
            // they were.
            if (result.StatusCode == 0)
            {
                List<IFriendsListItemViewModel> items = new List<IFriendsListItemViewModel>();
                List<FriendsListItemViewModel> followingItems = result.UserConnections.Select(item => new FriendsListItemViewModel(dialogService, AuthenticationContext, item.Value, FriendsRowType.Default, countryHandler, viewModelHost, deviceUserManager)).ToList();
                List<FriendsSuggestionsListItemViewModel> followingSuggestionsItems = result.UserSuggestions.Select(item => new FriendsSuggestionsListItemViewModel(dialogService, AuthenticationContext, item.Value, FriendsRowType.Default, countryHandler, viewModelHost, deviceUserManager)).ToList();
                // On another user's list every returned connection counts; on the user's own list
                // only rows whose status is Following are counted.
                followingCount = UserId == AuthenticationContext.User.Id ? followingItems.Count(c => c.UserConnection.Status == UserConnectionStatus.Following) : followingItems.Count;
                followingHeader.Title.UpdateInsertionStrings(GetHeaderParams());
                suggestionsHeader = new FriendsListGroupItemViewModel(dialogService, AuthenticationContext, new Literal("FollowerSuggestionsForYou"), viewModelHost, deviceUserManager);
                // The suggestions section, header included, is added only when there is at least
                // one suggestion, which is what AddToFollowing's starting header count depends on.
                if (followingSuggestionsItems.Count > 0)
                {
                    items.Add(suggestionsHeader);
                    items.AddRange(followingSuggestionsItems);
                }
                items.Add(followingHeader);
                items.AddRange(followingItems);
                // A new collection replaces the old one rather than the old one being edited in
                // place.
                ItemsSource = new ObservableCollection<IFriendsListItemViewModel>(items);
            }
        }

        #endregion
    }
}
