/*
 * Supplies a notification bell to the view. It exposes a count, a visibility flag, a command to
 * open the notifications and an awaitable RefreshNotifications.
 */
using System.Threading.Tasks;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.Services.Notification
{
    using System.Threading.Tasks;
    using System.Windows.Input;

    public interface IBellViewModel
    {
        int NotificationsCount { get; }
        bool BellVisible { get; }
        Task RefreshNotifications();
        ICommand NotificationsCommand { get; }
    }
}
