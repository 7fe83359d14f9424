/*
 * Drives the notification bell for the signed-in player. The last time the player opened the
 * notification list is stored in the app's data under a key per user id. RefreshNotifications asks
 * the bell service how many notifications arrived since that time. The command stores the current
 * time, zeroes the badge and navigates to the friends notifications screen.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.ViewModels.Base;
using IXTADOR.IxneLio.Shared.ViewModels.Social;

namespace IXTADOR.IxneLio.Shared.Services.Notification
{
    /// <summary>
    /// The bell on the home, play and community screens: shown to a signed-in player, it counts
    /// the notifications since the player last opened the list (kept in the app's data) and opens
    /// that list.
    /// </summary>
    public class BellViewModel : BaseViewModel, IBellViewModel
    {
        private readonly ISocialBellService socialBellService;
        private readonly IDataStorage dataStorage;
        private readonly ICommand notificationsCommand;
        private int notificationsCount;

        public BellViewModel(IDialogCallbackService dialogService, IAuthenticationContext authenticationContext, ISocialBellService socialBellService, IDataStorage dataStorage)
            : base(dialogService, authenticationContext)
        {
            this.socialBellService = socialBellService;
            this.dataStorage = dataStorage;
            notificationsCommand = new Command(() =>
            {
                // The time is stored as UTC before navigating, so the next refresh counts only
                // notifications that arrive after this tap. Like every use of LastOpenedKey, this
                // needs a signed-in user.
                dataStorage.UpdateStoredObject(LastOpenedKey, DateTime.UtcNow);
                NotificationsCount = 0;
                ShowViewModel<FriendsNotificationsViewModel>();
            });
        }

        public int NotificationsCount
        {
            get { return notificationsCount; }
            private set
            {
                notificationsCount = value;
                RaisePropertyChanged(() => NotificationsCount);
            }
        }

        public bool BellVisible
        {
            get { return AuthenticationContext.User != null; }
        }

        public ICommand NotificationsCommand
        {
            get { return notificationsCommand; }
        }

        private string LastOpenedKey
        {
            // Appending the user id keeps a separate last-opened time for each account on the
            // device. The getter reads User.Id, so it requires a signed-in user.
            get { return "BellLastOpened" + AuthenticationContext.User.Id; }
        }

        public async Task RefreshNotifications()
        {
            // BellVisible is raised first so the bell shows or hides after sign-in or sign-out
            // even when the service call then fails.
            RaisePropertyChanged(() => BellVisible);
            if (AuthenticationContext.User == null)
            {
                // A guest sees no badge, and the stored time is not touched.
                NotificationsCount = 0;
                return;
            }

            var result = await InvokeService(() => socialBellService.BadgeNotificationCount(dataStorage.GetStoredObject<DateTime>(LastOpenedKey)), true);
            // A null result or a non-zero status leaves the previous count on the badge.
            if (result != null && result.StatusCode == 0)
                NotificationsCount = result.Count;
        }
    }
}
