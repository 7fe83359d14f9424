/*
 * Posts point transactions to the 'pointtransaction' endpoint, either from a finished game or from
 * sharing, and returns a PointTransactionResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.CustomApi;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class PointTransactionService : BaseService, IPointTransactionService
	{
		public async Task<PointTransactionResult> RegisterPointTransactionFromFinishedGame(GameInfo gameInfo)
		{
			// The finished-game reply is read as PointTransactionTorAntonResult and copied over:
			// Info becomes PointsTransactionResult, and a null Achievements list becomes an empty
			// list.
			var result = await this.Post<PointTransactionTorAntonResult>(
				this.CreateUrl("pointtransaction"),
				this.PrepareContent(gameInfo));

			return new PointTransactionResult() {
				StatusCode = result.StatusCode,
				PointsTransactionResult = result.Info,
				OldRating = result?.OldRating,
				Rating = result?.Rating,
				Achievements = result?.Achievements ?? new List<Achievement>()
			};
		}

		public async Task<PointTransactionResult> RegisterPointTransactionFromSharing(ShareGameInfo gameInfo)
		{
			// Shared games deserialize straight into PointTransactionResult with no remapping.
			return await this.Post<PointTransactionResult>(
				this.CreateUrl("pointtransaction"),
				this.PrepareContent(gameInfo));
		}
	}
}
