/*
 * Fetches a user's rating history from the "userrating" API through a disposable client session.
 * It reports the outcome via the result's StatusCode instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Services;


namespace IXTADOR.IxneLio.Shared.Business
{
	public class RatingService : IRatingService
	{
		public async Task<RatingResult> GetRatingHistory(string userId)
		{
		    var ret = new RatingResult();
		    
            try
            {
                Dictionary<string, string> queryString = ServiceBase.DefaultParameters();

                // A blank userId is not rejected here as it is in the achievements and
                // notification calls. The parameter is simply left out, and the request still goes
                // to the service.
                if (!String.IsNullOrWhiteSpace(userId))
                    queryString.Add("userId", userId);

                using (var wrapper = MobileServiceClientSession.Create())
                {
                    var result =
                        await
                            wrapper.MobileServiceClient.InvokeApiAsync<RatingResult>("userrating", HttpMethod.Get,
                                queryString);
                    ret = result;
                    ret.StatusCode = (int)ReturnResults.StatusCode.Success;
                }
            }
		    catch (MobileServiceInvalidOperationException ex)
		    {
		        // ret still holds the fresh RatingResult here, so a rejected call returns an empty
		        // result whose StatusCode is BadRequest, AuthenticationFailed or ServerError.
		        if ((int)ex.Response.StatusCode == 400)
		        {
		            ret.StatusCode = (int)ReturnResults.StatusCode.BadRequest;
		        }
		        else if ((int)ex.Response.StatusCode == 401)
		        {
		            ret.StatusCode = (int)ReturnResults.StatusCode.AuthenticationFailed;
		        }
		        else
		        {
		            ret.StatusCode = (int)ReturnResults.StatusCode.ServerError;
		        }
		    }
		    catch (Exception ex)
		    {
		        ret.StatusCode = (int)ReturnResults.StatusCode.InternalAppError;
		    }

		    return ret;
		}
	}
}
