/*
 * Loads the signed-in player's bell notifications into rows and carries out the follow actions
 * those rows ask for. Start runs RefreshViews, which needs a signed-in user and replaces
 * ItemsSource only when the service answers with status 0. Each row action makes one socials call
 * for the row's notification user. On status 0 it writes the returned status into that
 * notification and refreshes just that row, so the list is not reloaded. RequestFollow and
 * Unfollow write Status, while AcceptFollow, DeclineFollow and UnBlock write ReciprocatedStatus.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	/// <summary>
	/// The bell's list: one row per notification, follow requests to the player as pending
	/// approval rows. Row actions go through the socials service and refresh the row.
	/// </summary>
	public class FriendsNotificationsViewModel : BaseViewModel, IFriendsViewModelHost
	{
		private readonly ISocialBellService socialBellService;
		private readonly ISocialCacheService socialsService;
		private readonly ICountryHandler countryHandler;
		private readonly IDeviceUserManager deviceUserManager;

		/// <summary>
		/// Null until the first successful refresh; each row is built with this view model passed
		/// in as its IFriendsViewModelHost.
		/// </summary>
		private IList<IFriendsListItemViewModel> itemsSource;

		public FriendsNotificationsViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, ISocialBellService socialBellService,
			ISocialCacheService socialsService, ICountryHandler countryHandler, IDeviceUserManager deviceUserManager)
			: base(dialogService, authenticationContext)
		{
			this.socialBellService = socialBellService;
			this.socialsService = socialsService;
			this.countryHandler = countryHandler;
			this.deviceUserManager = deviceUserManager;
			Title = new Literal("Notifications");
		}

		public IList<IFriendsListItemViewModel> ItemsSource
		{
			get { return itemsSource; }
			set
			{
				itemsSource = value;
				RaisePropertyChanged(() => ItemsSource);
			}
		}

		public override async void Start()
		{
			base.Start();
			await RefreshViews();
		}

		public async Task RefreshViews()
		{
			// Without a signed-in user the list keeps its previous value, which is null if no
			// refresh has succeeded yet.
			if (AuthenticationContext.User == null)
				return;

			var result = await InvokeService(() => socialBellService.Notifications());
			// A null result or any non-zero status leaves the current rows in place; ToList builds
			// every row once, so rows are not rebuilt on each enumeration.
			if (result != null && result.StatusCode == 0)
			{
				ItemsSource = result.Notifications.Select(CreateItem).ToList();
			}
		}

		private IFriendsListItemViewModel CreateItem(SocialBellNotification notification)
		{
			// Only a Pending ReciprocatedStatus gives an approval row. A row keeps the type chosen
			// here until the next RefreshViews, even after AcceptFollow or DeclineFollow changes
			// the status, because those only call Refresh on the existing row.
			if (notification.ReciprocatedStatus == UserConnectionStatus.Pending)
				return new PendingApprovalNotificationListItemViewModel(dialogService, AuthenticationContext, notification, FriendsRowType.PendingApproval, countryHandler, this, deviceUserManager);
			return new FriendsNotificationListItemViewModel(dialogService, AuthenticationContext, notification, FriendsRowType.Default, countryHandler, this, deviceUserManager);
		}

		public async Task RequestFollow(IFriendsListItemViewModel item)
		{
			// The notification's current connection, converted by ToUserConnectionResult, is sent
			// along with the user id.
			var result = await InvokeService(() => socialsService.RequestFollow(item.Notification.UserId, item.Notification.ToUserConnectionResult()));
			if (result != null && result.StatusCode == 0)
			{
				// The new status is written on the notification the row holds, so the row shows it
				// when Refresh runs.
				item.Notification.Status = result.currentStatus;
				item.Refresh();
			}
		}

		public async Task Unfollow(IFriendsListItemViewModel item)
		{
			var result = await InvokeService(() => socialsService.Unfollow(item.Notification.UserId));
			if (result != null && result.StatusCode == 0)
			{
				item.Notification.Status = result.currentStatus;
				item.Refresh();
			}
		}

		public async Task AcceptFollow(IFriendsListItemViewModel item)
		{
			// From here on the returned status goes into ReciprocatedStatus, not Status as in the
			// two methods above.
			var result = await InvokeService(() => socialsService.AcceptFollow(item.Notification.UserId));
			if (result != null && result.StatusCode == 0)
			{
				item.Notification.ReciprocatedStatus = result.currentStatus;
				item.Refresh();
			}
		}

		public async Task DeclineFollow(IFriendsListItemViewModel item)
		{
			var result = await InvokeService(() => socialsService.DeclineFollow(item.Notification.UserId));
			if (result != null && result.StatusCode == 0)
			{
				item.Notification.ReciprocatedStatus = result.currentStatus;
				item.Refresh();
			}
		}

		public async Task UnBlock(IFriendsListItemViewModel item)
		{
			var result = await InvokeService(() => socialsService.UnBlock(item.Notification.UserId));
			if (result != null && result.StatusCode == 0)
			{
				item.Notification.ReciprocatedStatus = result.currentStatus;
				item.Refresh();
			}
		}
	}
}
