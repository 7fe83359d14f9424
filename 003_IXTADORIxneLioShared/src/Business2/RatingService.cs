/*
 * Gets a rating history by GET from 'userrating', adding userId to the query only when it is
 * non-blank; otherwise the URL ends in a bare '?'.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class RatingService : BaseService, IRatingService
	{
		public async Task<RatingResult> GetRatingHistory(string userId = null)
		{
			var urlParams = new Dictionary<string, object>();

			if (!string.IsNullOrWhiteSpace(userId))
			{
				urlParams.Add("userId", userId);
			}

			return await this.Get<RatingResult>(this.CreateUrl("userrating", urlParams));
		}
	}
}
