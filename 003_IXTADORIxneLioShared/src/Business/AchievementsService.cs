/*
 * Fetches a user's achievements from the mobile service's "userachievements" API. It reports the
 * outcome through the result's StatusCode instead of throwing, except that a blank userId yields
 * null. Query parameters start from the shared defaults, and the call runs inside a disposable
 * client session. Service HTTP errors and any other exception are mapped onto app status codes.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;  //For config of api and saving sessions
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
	public class AchievementsService : IAchievementsService
	{
		public async Task<AchievementsResult> GetAchievements(string userId, string onBehalfOfUserId = null, string language = null)
		{
		    AchievementsResult ret = new AchievementsResult();
		    try
		    {
		        Dictionary<string, string> queryString = ServiceBase.DefaultParameters();

		        // A blank or whitespace userId ends the call with null rather than a result
		        // carrying a status, so callers must check for null.
		        if (!String.IsNullOrWhiteSpace(userId))
		            queryString.Add("userId", userId);
		        else
		            return null;

		        if (!String.IsNullOrWhiteSpace(language))
		            queryString.Add("lang", language);

                if (!String.IsNullOrWhiteSpace(onBehalfOfUserId))
                    queryString.Add("onBehalfOfUserId", onBehalfOfUserId);

		        using (var wrapper = MobileServiceClientSession.Create())
		        {
		            var result =
		                await
		                    wrapper.MobileServiceClient.InvokeApiAsync<AchievementsResult>("userachievements", HttpMethod.Get,
		                        queryString);
		            ret = result;
		            ret.StatusCode = (int) ReturnResults.StatusCode.Success;
		        }
		    }
		    catch (MobileServiceInvalidOperationException ex)
		    {
		        // Only 400 and 401 get their own codes, and every other HTTP status counts as
		        // ServerError; ret is still the empty result created above.
		        if ((int)ex.Response.StatusCode == 400)
		        {
		            ret.StatusCode = (int) ReturnResults.StatusCode.BadRequest;
		        }
		        else if ((int)ex.Response.StatusCode == 401)
		        {
		            ret.StatusCode = (int) ReturnResults.StatusCode.AuthenticationFailed;
		        }
		        else
		        {
		            ret.StatusCode = (int)ReturnResults.StatusCode.ServerError;
		        }
            }
		    catch (Exception ex)
		    {
		        ret.StatusCode = (int) ReturnResults.StatusCode.InternalAppError;
		    }
            return ret;
		}
	}
}
