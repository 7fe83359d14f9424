/*
 * Merges trophy results with the server's stored trophies. UpdateTrophies fetches the user's
 * trophies, then for each incoming trophy either inserts it or raises a stored result. Trophies of
 * other users are looked up per month. Each lookup goes through GetUserTrophies, and each write
 * goes through InsertOrUpdateTrophy, which returns the server status.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class TrophyService : BaseService
	{
		/// <summary>
		/// A blank userId or a null list gives an empty result without any request. A failed first
		/// fetch returns that fetch's status and trophies unchanged.
		/// </summary>
		public async Task<TrophyResult> UpdateTrophies(string userId, List<Trophy> trophies)
		{
			// Tracks the last server status. It becomes StatusCode in the successful result.
			var status = -1;
			if (string.IsNullOrWhiteSpace(userId))
				return new TrophyResult();
			if (trophies == null)
				return new TrophyResult();

			var res = await GetUserTrophies(userId);
			status = res.StatusCode;
			if(res.StatusCode == 0 && res.Trophies != null)
			{
				// The fetched trophies are copied with UserId set to the caller. The returned list
				// and the in-place updates below work on these copies.
				var trophyData = res.Trophies;
				var userTrophies = new List<Trophy> ();
				foreach(var item in trophyData)
				{
					userTrophies.Add(new Trophy{ 
						Months = item.Months,
						Result = item.Result,
						UserId = userId,
                        Id = item.Id
					});
				}

				foreach (var trophy in trophies) 
				{
					// A result of 0 is never written.
					if(trophy.Result == 0)
						continue;
					Trophy data = null;
					if(trophy.UserId != userId)
					{
						// For another user, only that user's entry for the same month is looked
						// up. Any failure, of a lookup or of a write, aborts the whole batch, and
						// trophies already posted stay posted.
						var trophyRes = await GetUserTrophies(trophy.UserId,trophy.Months);
						status = trophyRes.StatusCode;
						if(trophyRes.StatusCode != 0 || trophyRes.Trophies == null)
							return new TrophyResult();

						// Only the first trophy returned for that user and month is compared.
						data = trophyRes.Trophies.FirstOrDefault ();
					}
					else data = userTrophies.FirstOrDefault (t => t.Months == trophy.Months);

					// With no stored trophy for that month, the incoming one is written as is.
					if(data == null)
					{
						// Only the caller's own new trophies join the returned list. Other users'
						// trophies are written but not returned.
						if (userId == trophy.UserId)
						{
							userTrophies.Add(trophy);
						}
						status = await InsertOrUpdateTrophy(trophy);
						if (status != 0)
							return new TrophyResult { StatusCode = status };
						continue;
					}

					// Only a strictly higher result is written. Example: stored 3 and incoming 5
					// writes 5, while incoming 3 or 2 changes nothing.
					if (trophy.Result > data.Result && trophy.Result != data.Result) 
					{
						// For the caller's own trophies, data is one of the copies, so the
						// returned list shows the new result.
						data.Result = trophy.Result;
						status = await InsertOrUpdateTrophy (data);
						if (status != 0)
							return new TrophyResult { StatusCode = status };
					}

				}

				return new TrophyResult{
					Trophies = userTrophies,
					StatusCode = status
				};
			}
			return new TrophyResult{
				StatusCode = res.StatusCode,
				Trophies = res.Trophies
			};
		}

		/// <summary>
		/// Returns the status of the write, so a trophy the server refused is not reported as
		/// stored.
		/// </summary>
		async Task<int> InsertOrUpdateTrophy(Trophy trophy)
		{
			return (await Post<ServiceResult>(CreateFullUrl("table/trophies"),PrepareContent(trophy))).StatusCode;
		}

		/// <summary>
		/// A months value of 0 or less sends no "months" filter, so all of the user's trophies come
		/// back.
		/// </summary>
		async Task<TrophyResult> GetUserTrophies (string userId, int months = 0)
		{
			var parameters = new Dictionary<string, object> ();
			// A blank user id returns a default TrophyResult without calling the server.
			if (!String.IsNullOrWhiteSpace (userId))
				parameters.Add ("userId", userId);
			else
				return new TrophyResult (); //request without a user id should fail.

			if (months > 0)
				parameters.Add ("months", months.ToString ());

			var result = await Post<TrophyResult>(CreateUrl("usertrophies"), PrepareContent(parameters));
			// Each returned trophy is stamped with the requested user, so UpdateTrophies' lookups
			// for other users get records carrying that user's id.
			if (result.Trophies != null && result.Trophies.Any ()) {
				foreach (var x in result.Trophies)
					x.UserId = userId;
			}

			return result;
		}
    }
}
