/*
 * Converts a social bell notification into a UserConnectionResult, with null in giving null out.
 */
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Extensions
{
    public static class SocialBellNotificationExtensions
    {
        public static UserConnectionResult ToUserConnectionResult(this SocialBellNotification notification)
        {
            if(notification == null)
            {
                return null;
            }

            // The notification's UserId becomes the result's Id. This mapping matches
            // UserConnectionResultConverter.FromNotificationResult, so a change to one should be
            // made to the other too.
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
