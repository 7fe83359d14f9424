/*
 * A friends-list row for a pending follow request, with Accept and Decline commands that pass the
 * row itself to the host's AcceptFollow or DeclineFollow. Both commands share one actionTaken
 * flag, so while either call is awaited, further taps on either command are ignored.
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
	public class PendingApprovalListItemViewModel : FriendsListItemViewModelBase
	{
		/// <summary>
		/// This is true from the moment an accept or decline starts until its awaited host call
		/// returns.
		/// </summary>
		private bool actionTaken;
		private ICommand accept;
		private ICommand decline;

		public ICommand Accept
		{
			get { return accept; }
		}

		public ICommand Decline
		{
			get { return decline; }
		}

		public PendingApprovalListItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, 
			UserConnectionResult userConnection, FriendsRowType rowType, ICountryHandler countryHandler, 
			IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager) 
			: base(dialogService, authenticationContext, userConnection, rowType, countryHandler, viewModelHost, deviceUserManager)
		{
			accept = new Command(async () =>
			{
				// This check also blocks Accept while a Decline is still running, and Decline
				// blocks Accept the same way.
				if (actionTaken)
					return;
				
				actionTaken = true;
				await viewModelHost.AcceptFollow(this);
				actionTaken = false;
			});

			decline = new Command(async () =>
			{
				if (actionTaken)
					return;

				actionTaken = true;
				await viewModelHost.DeclineFollow(this);
				actionTaken = false;
			});
		}
	}
}
