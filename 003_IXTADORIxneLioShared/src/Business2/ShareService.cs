/*
 * Shares a single-player match by posting {"singlePlayerMatchId": id} to 'sharegame'; the JSON key
 * keeps the anonymous property's camel-case name.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class ShareService : BaseService, IShareService
	{
		public async Task<ShareGameResult> ShareGame(string singlePlayerMatchId)
		{
			var shareGameRequest = new { singlePlayerMatchId = singlePlayerMatchId };

			return await this.Post<ShareGameResult>(this.CreateUrl("sharegame"), this.PrepareContent(shareGameRequest));	
		}
	}
}
