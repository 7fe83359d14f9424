/*
 * Notification kinds with explicit values: general is zero, then follower, then pending request.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public enum NotificationType
    {
        General = 0,
        Follower = 1,
        PendingRequest = 2
    }
}
