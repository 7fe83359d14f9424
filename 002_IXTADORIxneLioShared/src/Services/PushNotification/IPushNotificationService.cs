namespace IXTADOR.IxneLio.Shared.Services.PushNotification
{
    /// <summary>
    /// Sends the current device registration for push notifications.
    /// </summary>
    public interface IPushNotificationService
    {
        void UpdateDeviceRegistration();
    }
}
