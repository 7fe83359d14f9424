/*
 * Represents one user row in a friends list and exposes follow, unfollow and unblock commands
 * whose availability depends on a cached connection status. The status is computed from the row's
 * UserConnection at construction and again on Refresh. The commands pass the real work to the
 * view-model host. Unblocking first asks for confirmation in an alert and calls the host only when
 * the user confirms.
 */
using System.Windows.Input;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.ViewModels;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;
using IXTADOR.IxneLio.Shared.Services.Localization;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.Social
{
    public class FriendsListItemViewModel : FriendsListItemViewModelBase
    {
        private Command follow, unFollow, unBlock;
        /// <summary>
        /// Cached result of GetConnectionStatus; -1 means no command applies to the row.
        /// </summary>
        private int connectionStatus;

        public FriendsListItemViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, UserConnectionResult userConnection,
            FriendsRowType rowType, ICountryHandler countryHandler, IFriendsViewModelHost viewModelHost, IDeviceUserManager deviceUserManager)
            : base(dialogService, authenticationContext, userConnection, rowType, countryHandler, viewModelHost, deviceUserManager)
        {
            connectionStatus = GetConnectionStatus();
            // A row can be followed unless it is the own row, already followed or requested, or
            // blocked; following and pending requests can be undone.
            follow = new Command(() => viewModelHost.RequestFollow(this), () => connectionStatus != -1 &&
                connectionStatus != (int) UserConnectionStatus.Following &&
                connectionStatus != (int) UserConnectionStatus.Pending &&
                connectionStatus != (int) UserConnectionStatus.UserBlocked);
            unFollow = new Command(() => viewModelHost.Unfollow(this), () => connectionStatus == (int) UserConnectionStatus.Following ||
                connectionStatus == (int) UserConnectionStatus.Pending);
            unBlock = new Command(ShowUnblockDialog, () => connectionStatus == (int) UserConnectionStatus.UserBlocked);

            // Registers UnblockClosed as the handler for a bool result, the same handler the
            // unblock dialog receives.
            RegisterCallback<bool>(result => UnblockClosed(result));
        }

        public override int ConnectionStatus
        {
            // Returns the cached value, so it changes only when Refresh recomputes it.
            get { return connectionStatus; }
        }

        public ICommand Follow
        {
            get { return follow; }
        }

        public ICommand UnFollow
        {
            get { return unFollow; }
        }

        public ICommand UnBlock
        {
            get { return unBlock; }
        }
        
        private int GetConnectionStatus()
        {
            // No connection, the user's own row, or a status of RequestedByPlayer all give -1,
            // which disables all three commands.
            if (UserConnection == null || UserConnection.Id == AuthenticationContext.User.Id ||
                UserConnection.Status == UserConnectionStatus.RequestedByPlayer)
            {
                return -1;
            }
            // When the other side's status is RequestedByPlayer, that is reported instead of the
            // row's own status. Example: Status Following with ReciprocatedStatus
            // RequestedByPlayer returns RequestedByPlayer, so Follow becomes executable and
            // UnFollow does not.
            if (UserConnection.Status != UserConnectionStatus.RequestedByPlayer &&
                UserConnection.ReciprocatedStatus == UserConnectionStatus.RequestedByPlayer)
            {
                return (int) UserConnectionStatus.RequestedByPlayer;
            }
            return (int) UserConnection.Status;
        }

        private void UnblockClosed(bool result)
        {
            if (result)
                viewModelHost.UnBlock(this);
        }

        public override void Refresh()
        {
            // The status has to be recomputed before the commands are told to re-query it; only
            // Follow and UnFollow are notified here.
            connectionStatus = GetConnectionStatus();
            base.Refresh();
            follow.RaiseCanExecuteChanged();
            unFollow.RaiseCanExecuteChanged();
        }

        private void ShowUnblockDialog()
        {
            Start();
            // The two button arguments are resource keys; the result goes to UnblockClosed, which
            // unblocks only on true.
            ShowDialog<AlertViewModel, bool>(result => UnblockClosed(result), AlertViewModel.CreateAlertBundle(Resources.GetString("FollowerUnblockPlayerTitle"), Resources.GetString("FollowerUnblockPlayerText"), true, "FollowerUnblockPlayerButton", "buttonCancel"), null);
        }
    }
}
