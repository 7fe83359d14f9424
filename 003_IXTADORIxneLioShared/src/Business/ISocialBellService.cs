using System;
using System.Threading.Tasks;  //For config of api and saving sessions

namespace IXTADOR.IxneLio.Shared.Business
{
	public interface ISocialBellService
	{
        /// <summary>
        /// since is sent as a JSON-formatted date without quotes; a blank userId gives null.
        /// </summary>
        Task<BadgeNotificationResult> BadgeNotificationCount(string userId, DateTime since);
        Task<NotificationResult> Notifications(string userId);
	}
}
