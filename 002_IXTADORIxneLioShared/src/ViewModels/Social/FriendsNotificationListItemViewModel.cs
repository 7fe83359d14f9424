/*
 * A friends-list row for a social bell notification. The base receives a null connection and so
 * fills nothing; this constructor sets the title from the reciprocated status, the subtitle as
 * time-ago text and the image from the notification. A cached connection status controls whether
 * Follow and UnFollow can execute, and both commands pass this row to the host. Refresh recomputes
 * the status before raising property and can-execute changes, so every listener reads the new
 * value.
 */
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class FriendsNotificationListItemViewModel : FriendsListItemViewModelBase
	{
		Command follow;
		Command unFollow;
		Command unBlock;

		/// <summary>
		/// This field starts at -1, and that value disables both commands.
		/// </summary>
		private int connectionStatus = -1;

		#region Properties
		public override int ConnectionStatus	
		{
			get { return connectionStatus; }
		}

		public ICommand Follow { get { return follow; } }

		public ICommand UnFollow { get { return unFollow; } }

		public ICommand UnBlock { get { return unBlock; } }
		#endregion Properties

		#region Constructors
		public FriendsNotificationListItemViewModel(
            IDialogCallbackService dialogService, 
            IAuthenticationContext authenticationContext, 
			SocialBellNotification notification, 
            FriendsRowType rowType, ICountryHandler countryHandler, 
            IFriendsViewModelHost viewModelHost, 
            IDeviceUserManager deviceUserManager)
			: base(dialogService, authenticationContext, null, rowType, countryHandler, viewModelHost, deviceUserManager)
		{
			Notification = notification;
			
			connectionStatus = GetConnectionStatus();

			if (notification != null)
			{
				// Any reciprocated status other than Following shows the plain name. Only
				// Following uses the following-you text.
				if (Notification.ReciprocatedStatus == UserConnectionStatus.Pending || Notification.ReciprocatedStatus != UserConnectionStatus.Following)
				{
					Title = new Literal("_Identity", notification.Name);
				}
				else
				{
					if (Notification.ReciprocatedStatus == UserConnectionStatus.Following)
					{
						Title = new Literal("NotificationsPlayerFollowingYou", notification.Name);
					}
				}
				Subtitle = Model.TimeAgo.Get(notification.UpdatedAt);
				UserImage = deviceUserManager.GetImageResizedUrl(notification.ImageUrl, 40, 40);
			}

			// CanExecute only checks that the status is at least 0, while the body further
			// requires NotFollowing and a reciprocated status that is not Blocked before asking
			// the host.
			follow = new Command(async() =>
			{
				if (Notification.Status == UserConnectionStatus.NotFollowing && Notification.ReciprocatedStatus != UserConnectionStatus.Blocked)
				{
					await this.viewModelHost.RequestFollow(this);
				}

			}, () => { return ConnectionStatus >= 0; });

			unFollow = new Command(async ()  =>
			{
				if (Notification.Status == UserConnectionStatus.Following)
				{
					await this.viewModelHost.Unfollow(this);
				}
			}, () => { return ConnectionStatus >= 0; });

			unBlock = new Command(() => { });
		}

		private int GetConnectionStatus()
		{
			// With a null notification or a Blocked status the result is -1, so the commands'
			// can-execute checks return false and their bodies never read a null Notification.
			if (Notification == null || Notification.Status == UserConnectionStatus.Blocked)
				return -1;

			// At this point Status is not Blocked, so the result is the own status unless the
			// other side has blocked. For example, Status NotFollowing with ReciprocatedStatus
			// Blocked returns the Blocked value instead.
			if (Notification.Status == UserConnectionStatus.Blocked || 
                Notification.ReciprocatedStatus != UserConnectionStatus.Blocked)
			{
				return (int)Notification.Status;
			}

			return (int)UserConnectionStatus.Blocked;
		}

		public override void Refresh()
		{
			// The status must be recomputed first, because base.Refresh and the can-execute
			// notifications both read ConnectionStatus.
			connectionStatus = GetConnectionStatus();
			base.Refresh();
			follow.RaiseCanExecuteChanged();
			unFollow.RaiseCanExecuteChanged();

		}
		#endregion Constructors
	}
}
