/*
 * Requests the user achievements list by GET, adding lang and userId to the query only when each
 * is non-blank; with neither one set, the URL still ends in a bare '?' from the base URL builder.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class AchievementsService : BaseService, IAchievementsService
	{
		public async Task<AchievementsResult> GetAchievements(string userId = null, string language = null)
		{
			var urlParams = new Dictionary<string, object>();

			if (!string.IsNullOrWhiteSpace(language)) {
				urlParams.Add("lang", language);
			}

			if (!string.IsNullOrWhiteSpace(userId)) {
				urlParams.Add("userId", userId);
			}

			return await this.Get<AchievementsResult>(this.CreateUrl("userachievements", urlParams));
		}
	}
}
