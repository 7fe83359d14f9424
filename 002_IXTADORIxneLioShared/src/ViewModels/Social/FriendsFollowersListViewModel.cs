/*
 * Shows a player's followers, with requests still awaiting approval in a section above them.
 * StartAsync fetches both groups and rebuilds the list as an optional approval header with its
 * pending rows, then a followers header with the follower rows. The followers header title shows
 * the follower count and is refreshed whenever that count changes. RemovePending and AddFollower
 * edit the loaded list in place and depend on the header layout StartAsync builds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social {
	public class FriendsFollowersListViewModel : FriendsListViewModelBase {
		private readonly IDeviceUserManager deviceUserManager;
        private readonly string userName;
		
        /// <summary>
        /// Both headers are created once and reused across reloads, so the same instances can be
        /// found with Contains and Remove.
        /// </summary>
        private FriendsListGroupItemViewModel approvalHeader;
        private FriendsListGroupItemViewModel followersHeader;
        /// <summary>
        /// The follower count that feeds the followers header title.
        /// </summary>
        private int numberOfFollowers;

		public FriendsFollowersListViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, Literal title, 
            ISocialsService socialsService, ICountryHandler countryHandler, IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager, string userId, string userName) : 
            base(dialogService, authenticationContext, title, socialsService, countryHandler, viewModelHost, userId) {
			this.deviceUserManager = deviceUserManager;
            this.userName = userName;

            // The count is 0 when this is built; the title takes the real count when the list
            // loads and in AddFollower.
            followersHeader = new FriendsListGroupItemViewModel(dialogService, authenticationContext, GetFollowersLiteral(), viewModelHost, deviceUserManager);
			approvalHeader = new FriendsListGroupItemViewModel(dialogService, authenticationContext, new Literal("FollowingYouFollowersAwaitingApproval"), viewModelHost, deviceUserManager);
		}

		public override void Start() {
			base.Start();
		}

		/// <summary>
		/// Nothing loads when no user is signed in; the request carries both the profile owner's id
		/// and the viewer's id.
		/// </summary>
		public override async Task StartAsync() {
			if (AuthenticationContext.User != null)
				await InvokeService(async () => {
                    var data = await socialsService.GetFollowers(UserId, AuthenticationContext.User.Id);
                    var results = data;

                    // Only a zero StatusCode rebuilds the list; any other value leaves the
                    // previous ItemsSource as it was.
                    if (results.StatusCode == 0) {
                        var followers = results.UserConnections.Select(item => new FriendsListItemViewModel(dialogService, AuthenticationContext, item.Value, FriendsRowType.Default, countryHandler, viewModelHost, deviceUserManager)).ToList();
                        var pendingApprovals = results.PendingApproval.Select(item => new PendingApprovalListItemViewModel(dialogService, AuthenticationContext, item.Value, FriendsRowType.PendingApproval,  countryHandler, viewModelHost, deviceUserManager)).ToList();
                        // The count is set before the title update so the header shows the new
                        // number, e.g. 1234 followers formats as "1,234" under "N0" in an en-US
                        // culture.
                        numberOfFollowers = followers.Count;
                        followersHeader.Title.UpdateInsertionStrings(GetHeaderParams());
                        List<IFriendsListItemViewModel> sectionedSource = new List<IFriendsListItemViewModel>();
                        // The approval section appears only when there are pending rows, but the
                        // followers header is always added, even for zero followers.
                        if (pendingApprovals.Count > 0) {
                            sectionedSource.Add(approvalHeader);
                            sectionedSource.AddRange(pendingApprovals);
                        }
                        sectionedSource.Add(followersHeader);
                        sectionedSource.AddRange(followers);
                        ItemsSource = new ObservableCollection<IFriendsListItemViewModel>(sectionedSource);
                    }
				});
		}

		public void RemovePending(IFriendsListItemViewModel item) {
			// Matching is by UserConnection.Id, so every pending row for that player goes, while
			// follower rows are left alone.
			var itemsToRemove = ItemsSource.Where(i => (i is  PendingApprovalListItemViewModel && i.UserConnection.Id == item.UserConnection.Id)).ToList();
			foreach (var i in itemsToRemove)
				ItemsSource.Remove(i);

			// The approval header is dropped once its last pending row is gone.
			if (!ItemsSource.Any(i => i is PendingApprovalListItemViewModel) && ItemsSource.Contains(approvalHeader))
				ItemsSource.Remove(approvalHeader);
		}

		public void AddFollower(FriendsListItemViewModel newItem) {
			var existingItems = ItemsSource.Where(item => item.UserConnection != null && item.UserConnection.Id == newItem.UserConnection.Id).ToArray();
			// A player already present in any row, pending or follower, is not added again.
			if (existingItems.Any()) return;

			// Before any load the list is empty, so the row goes in alone with no header and the
			// count is not changed.
			if (ItemsSource.Count == 0) {
				ItemsSource.Insert(0, newItem);
				return;
			}

			// The counter starts at 0 when the approval header is present and at 1 otherwise, and
			// each header raises it by 1, so reaching 2 means the followers header. With
			// [approval, pending, followers, …] it hits 2 at j=2 and inserts at 3; with
			// [followers, …] it hits 2 at j=0 and inserts at 1.
			var i = ItemsSource.Contains(approvalHeader) ? 0 : 1;
			for (int j = 0; j < ItemsSource.Count; j++) {
				if (ItemsSource[j] is FriendsListGroupItemViewModel) {
					i++;
					if (i == 2) {
						ItemsSource.Insert(j + 1, newItem);
                        numberOfFollowers++;
                        followersHeader.Title.UpdateInsertionStrings(GetHeaderParams());
						return;
					}
				}
			}
		}

        private Literal GetFollowersLiteral() {
            // With no signed-in user there is no title; otherwise the count used is the one
            // current at that call.
            if (AuthenticationContext.User == null) return null;

            var localizationKey = UserId == AuthenticationContext.User.Id ? "FollowersPlayersFollowingYou" : "InspectPlayersFollowers";
            return new Literal(localizationKey, GetHeaderParams());
        }

        private object[] GetHeaderParams() {
            if (AuthenticationContext.User == null) return null;
            // Viewing your own list passes only the count; viewing another player's list passes
            // userName and then the count, one set for each localization key.
            return UserId == AuthenticationContext.User.Id ? new object[] { numberOfFollowers.ToString("N0") } : new object[] { userName, numberOfFollowers.ToString("N0") };
        }
	}
}
