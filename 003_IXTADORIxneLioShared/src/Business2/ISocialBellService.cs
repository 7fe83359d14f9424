/*
 * Counts badge notifications since a given time and lists notifications, both asynchronously.
 */
using IXTADOR.IxneLio.Shared.Business;
using System;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface ISocialBellService
    {
        Task<BadgeNotificationResult> BadgeNotificationCount(DateTime since);
        Task<NotificationResult> Notifications();
    }
}
