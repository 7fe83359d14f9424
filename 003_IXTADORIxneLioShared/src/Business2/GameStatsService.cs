/*
 * Posts a gameplay-stats request for one user, optionally scoped to a challenge or to another
 * user, to 'usergameplaydata'.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class GameStatsService : BaseService
	{
		public async Task<UserGameStatsResult> GetUserGameStats(string gameCenterId, string challengeId = null, string onBehalfOfUserId = null)
		{
			// A null or empty id throws before any request is made, outside Post's exception
			// handling; a whitespace-only id passes.
			if (string.IsNullOrEmpty(gameCenterId))
			{
				throw new System.Exception("UserEvents Game Center ID missing");
			}

			var userGameStatsRequest = new UserGameStatsRequest()
			{
				UserId = gameCenterId,
				LiveEventVersion = "1.0.0",
				ChallengeId = challengeId,
				OnBehalfOfUserId = onBehalfOfUserId
			};

			return await this.Post<UserGameStatsResult>(this.CreateUrl("usergameplaydata"), this.PrepareContent(userGameStatsRequest));
		}
	}
}
