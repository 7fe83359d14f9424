/*
 * Asks the backend's "sharegame" custom API to share a single-player match and returns the
 * ShareGameResult it sends back. Failures are logged with the match id and reported through the
 * status code instead of being thrown.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using System.Net.Http;

namespace IXTADOR.IxneLio.Shared.Business
{
	public class ShareService : IShareService
	{
		/// <summary>
		/// Logs at Error level and attaches the match id so the failing request can be identified.
		/// </summary>
		private void LogError(Exception e, string id)
		{
			var logService = new LogService();
			logService.Log( "Failed retrieving shared game" , e, LogService.LogType.Error, id);
		}

		public async Task<ShareGameResult> ShareGame(string singlePlayerMatchId)
		{
			// This object is replaced only when the API call returns, so after an exception the
			// caller receives this fresh result with only its status overwritten.
			var shareGameResult = new ShareGameResult { StatusCode = StatusCode.Success };

			try
			{
				// The anonymous type's property name becomes the field name in the request body.
				var request = new
				              {
					              singlePlayerMatchId = singlePlayerMatchId
				              };
				using ( var session = MobileServiceClientSession.Create() )
				{
					shareGameResult = await session.MobileServiceClient
					                    .InvokeApiAsync<object, ShareGameResult>(
						                    "sharegame" , request , HttpMethod.Post , null );
				}

			}
			catch ( MobileServiceInvalidOperationException mse )
			{
				LogError(mse, singlePlayerMatchId);
				// Every service error maps to InternalServerError, whatever its HTTP status.
				shareGameResult.StatusCode = StatusCode.InternalServerError;
			}
			catch ( Exception e )
			{
				LogError(e, singlePlayerMatchId);
				shareGameResult.StatusCode = StatusCode.UnknownError;
			}
			return shareGameResult;
		}
	}
}
