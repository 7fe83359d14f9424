/*
 * Persists the last notification synchronization info. Reset takes an explicit DateTime, and Clear
 * drops the stored state.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Services.Notification
{
    using System;

    public interface ISocialNotificationStore
    {
        NotificationSynchronizationInfo GetLastSynchronizationInfo();
        void UpdateLastSynchronizationInfo(NotificationSynchronizationInfo info);
        void Reset(DateTime lastSynchronization);
        void Clear();
    }
}
