/*
 * Provides social notifications. It fetches the count and the full NotificationResult
 * asynchronously, and offers synchronous calls that clear or reset the notification counter.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Services.Notification
{
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business;

    public interface ISocialNotificationService
    {
        Task<int> GetNotificationsCount();

        Task<NotificationResult> GetNotifications();

        void ClearNotificationsCounter();

        void ResetNotificationsCounter();
    }
}
