/*
 * Reads notification data by GET: a badge count since a given time, and the full notification
 * list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

// Dependency
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class SocialBellService : BaseService, ISocialBellService
	{
		public async Task<BadgeNotificationResult> BadgeNotificationCount(DateTime since)
		{
			// Json.NET writes the DateTime as quoted ISO 8601 text; stripping the quotes leaves
			// the bare value for the query string.
			var dateTimeConverted = JsonConvert.SerializeObject(since).Replace("\"", "");
			var urlParams = new Dictionary<string, object>();

			urlParams.Add("since", dateTimeConverted);

			var endpoint = "usernotifications/badgeCount";

			return await this.Get<BadgeNotificationResult>(this.CreateUrl(endpoint, urlParams));
		}

		public async Task<NotificationResult> Notifications()
		{
			// An empty dictionary still produces a trailing '?' on the URL.
			var urlParams = new Dictionary<string, object>();
			var endpoint = "usernotifications/usernotifications";

			return await this.Get<NotificationResult>(this.CreateUrl(endpoint, urlParams));
		}
	}
}
