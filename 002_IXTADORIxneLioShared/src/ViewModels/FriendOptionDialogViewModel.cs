/*
 * Lets the user block or unblock one other user, and closes with true once the social cache
 * service confirms the change. Init stores the user id and connection status and picks the button
 * label. ConnectionCommand reads that status to open either an unblock or a block confirmation
 * alert, and the alert result goes to UnblockAlertClosed or BlockAlertClosed. A declined alert
 * does nothing. A confirmed one calls the service and closes the dialog only when a non-null reply
 * has status code zero; otherwise the dialog stays open.
 */
using IXTADOR.IxneLio.Shared.Socials;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class FriendOptionDialogViewModel : BaseDialogViewModel<bool>
    {
        readonly ISocialCacheService socialCacheService;

        /// <summary>
        /// Backing field for the action button label; the setter raises a change notification so a
        /// bound view picks up the text Init chooses.
        /// </summary>
        private Literal actionButtonText;
        [ViewModelState]
        public Literal ActionButtonText
        {
            get { return actionButtonText; }
            set
            {
                actionButtonText = value;
                RaisePropertyChanged(() => ActionButtonText);
            }
        }

        [ViewModelState]
        public UserConnectionStatus ConnectionStatus { get; set; }


        [ViewModelState]
        public string UserId { get; protected set; }

        private Command connectionCommand;
        public ICommand ConnectionCommand
        {
            get { return connectionCommand; }
        }
        public FriendOptionDialogViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, 
            ISocialCacheService socialCacheService) : base(dialogService, authenticationContext)
        {
            this.socialCacheService = socialCacheService;

            // Both handlers are registered as bool callbacks here, before ConnectionCommand can
            // open either alert.
            this.RegisterCallback<bool>(result => BlockAlertClosed(result));
            this.RegisterCallback<bool>(result => UnblockAlertClosed(result));

            connectionCommand = new Command(() =>
                {
                    // Only UserBlocked leads to the unblock alert; every other status leads to the
                    // block alert.
                    if (ConnectionStatus == UserConnectionStatus.UserBlocked)
                    {
                        ShowDialog<AlertViewModel, bool>(result => UnblockAlertClosed(result), AlertViewModel.CreateAlertBundle(Resources.GetString("FollowerUnblockPlayerTitle"),
											Resources.GetString("FollowerUnblockPlayerText"), true, "FollowerUnblockPlayerButton", "buttonCancel"));
                    }
                    else
                    {
                        ShowDialog<AlertViewModel, bool>(result => BlockAlertClosed(result), AlertViewModel.CreateAlertBundle(Resources.GetString("FollowerBlockPlayerTitle"),
											Resources.GetString("FollowerBlockPlayerText"), true, "FollowerBlockPlayerButton", "buttonCancel"));
                    }
                });
        }

        private async Task UnblockAlertClosed(bool result)
        {
            if (!result)
                return;

            // Reached only after a confirmed alert; it sends the UserId stored by Init, so Init
            // must run before the command.
            var resultValue = await InvokeService(() => socialCacheService.UnBlock(UserId));
            if (resultValue != null && resultValue.StatusCode == 0)
            {
                CloseDialog(true);
            }
        }

        private async Task BlockAlertClosed(bool result)
        {
            if (!result)
                return;

            var resultValue = await InvokeService(() => socialCacheService.Block(UserId));
            if (resultValue != null && resultValue.StatusCode == 0)
            {
                CloseDialog(true);
            }
        }

        /// <summary>
        /// Call this before showing the dialog, because the command and both handlers read the
        /// status and UserId set here.
        /// </summary>
        public void Init(UserConnectionStatus reciprocatedStatus, string userId)
        {
            this.ConnectionStatus = reciprocatedStatus;
            this.UserId = userId;

            // Uses the same UserBlocked test as the command, so the label matches the alert that
            // will open.
            this.ActionButtonText = new Literal(reciprocatedStatus == UserConnectionStatus.UserBlocked ? "SocialUnblockPlayerButton" : "SocialBlockPlayerButton");
        }
    }
}
