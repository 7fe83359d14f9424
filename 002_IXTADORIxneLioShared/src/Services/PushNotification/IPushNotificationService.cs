namespace IXTADOR.IxneLio.Shared.Services.PushNotification
{
    /// <summary>
    /// Sends the current device registration for push notifications.
    /// </summary>
    public interface IPushNotificationService
    {
        void UpdateDeviceRegistration();

        /// <summary>
        /// Opens the system settings of the app's notifications.
        /// </summary>
        void MoveToNotificationSettings();
    }
}
