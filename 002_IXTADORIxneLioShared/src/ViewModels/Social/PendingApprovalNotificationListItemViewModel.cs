/*
 * A pending-approval row built from a bell notification rather than a user connection: it passes
 * null as the connection to the base, then fills Title, Subtitle and UserImage from the
 * notification.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
	public class PendingApprovalNotificationListItemViewModel : PendingApprovalListItemViewModel
	{
		private bool actionTaken;

		public PendingApprovalNotificationListItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, SocialBellNotification notification, 
			FriendsRowType rowType, ICountryHandler countryHandler, IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager)
			: base(dialogService, authenticationContext, null, rowType, countryHandler, viewModelHost, deviceUserManager)
		{
			Notification = notification;

			// With a null notification, Notification is still assigned null, and none of the
			// display properties are set here.
			if (notification != null)
			{
				Title = new Literal("_Identity", notification.Name);
				Subtitle = TimeAgo.Get(notification.UpdatedAt);
				// This asks the device user manager for a 40 by 40 resized version of the
				// notification's image URL.
				UserImage = deviceUserManager.GetImageResizedUrl(notification.ImageUrl, 40, 40);
			}
		}
	}
}
