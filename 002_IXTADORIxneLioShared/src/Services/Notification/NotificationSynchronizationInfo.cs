namespace IXTADOR.IxneLio.Shared.Services.Notification
{
    /// <summary>
    /// What ISocialNotificationStore keeps about the last synchronization of the notifications.
    /// </summary>
    public class NotificationSynchronizationInfo
    {
    }
}
