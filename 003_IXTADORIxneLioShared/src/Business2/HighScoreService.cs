/*
 * Reads highscore data by GET: one level's list with optional paging, and a per-level overview
 * sent with a fixed liveEventVersion.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class HighScoreService : BaseService
	{
		public async Task<HighscoreListResult> GetHighscoreListAsync(int level, int skip = 0, int take = 0)
		{
			var urlParams = new Dictionary<string, object>()
			{
				{ "level", level }
			};

			// Paging goes out only when either value is nonzero, and then both go out: skip 0 and
			// take 10 for level 3 give 'level=3&skip=0&take=10'.
			if (skip != 0 || take != 0)
			{
				urlParams.Add("skip", skip);
				urlParams.Add("take", take);
			}

			return await this.Get<HighscoreListResult>(this.CreateUrl("highscorelist", urlParams));
		}

		public async Task<HighscoreLevelOverviewResult> GetHighscoreLevelOverviewListAsync()
		{
			var urlParams = new Dictionary<string, object>();

			urlParams.Add("liveEventVersion", "1.0.0");

			return await this.Get<HighscoreLevelOverviewResult>(this.CreateUrl("highscorelistoverview", urlParams));
		}
	}
}
