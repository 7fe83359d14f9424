/*
 * Static, non-extension form of the notification-to-connection conversion, returning null for a
 * null notification.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class UserConnectionResultConverter
    {
        public static UserConnectionResult FromNotificationResult(SocialBellNotification notification)
        {
            if (notification == null)
            {
                return null;
            }

            // Copies the same six properties as
            // SocialBellNotificationExtensions.ToUserConnectionResult, mapping UserId to Id, so
            // the two must be kept in step.
            return new UserConnectionResult
            {
                Id = notification.UserId,
                Status = notification.Status,
                CountryCode = notification.CountryCode,
                ImageUrl = notification.ImageUrl,
                Name = notification.Name,
                ReciprocatedStatus = notification.ReciprocatedStatus
            };
        }
    }
}
