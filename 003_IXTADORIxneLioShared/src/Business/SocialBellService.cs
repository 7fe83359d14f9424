/*
 * Calls two GET endpoints of the mobile service for a user's notifications: a badge count filtered
 * by a since timestamp, and the notification list. Both methods follow one pattern. They start
 * from the shared default query parameters and return null for a blank userId. Then they invoke
 * the API inside a disposable client session and set StatusCode to Success, or map a failure onto
 * BadRequest, AuthenticationFailed, ServerError or InternalAppError.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;  //For config of api and saving sessions
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Services;

namespace IXTADOR.IxneLio.Shared.Business
{
	public class SocialBellService : ISocialBellService
	{
	    /// <summary>
	    /// Queries "usernotifications/badgeCount" with the user id and the since timestamp, both
	    /// sent as text query parameters.
	    /// </summary>
	    public async Task<BadgeNotificationResult> BadgeNotificationCount(string userId, DateTime since)
		{
		    var ret = new BadgeNotificationResult();

            try
            {
                Dictionary<string, string> queryString = ServiceBase.DefaultParameters();

                // A blank userId returns null before any request is made, so callers get no status
                // code to inspect.
                if (!String.IsNullOrWhiteSpace(userId))
                    queryString.Add("userId", userId);
                else
                    return null;
                //Serializes the timestamp to yyyy-MM-ddTHH:mm:ss.FFFFFFFK

                var datestring = JsonConvert.SerializeObject(since);
                // JsonConvert wraps the serialized date in double quotes, as a JSON string, so
                // stripping them leaves the bare timestamp text for the query string.
                var datestring2 = datestring.Replace("\"", "");
                queryString.Add("since", datestring2);

                using (var wrapper = MobileServiceClientSession.Create())
                {
                   var result = await wrapper.MobileServiceClient.InvokeApiAsync<BadgeNotificationResult>("usernotifications/badgeCount", HttpMethod.Get, queryString);
                    ret = result;
                    ret.StatusCode = (int)ReturnResults.StatusCode.Success;
                }

            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Service rejections keep the empty BadgeNotificationResult created at the top, so
                // callers read only the mapped StatusCode. Any status other than 400 or 401 counts
                // as ServerError.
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
                // Any other exception, including one raised while building the query or opening
                // the session, becomes InternalAppError.
                ret.StatusCode = (int)ReturnResults.StatusCode.InternalAppError;
            }
            return ret;
		}

        /// <summary>
        /// Same flow as the badge count, but against "usernotifications" and without a since
        /// filter.
        /// </summary>
        public async Task<NotificationResult> Notifications(string userId)
        {
            var ret = new NotificationResult();
            try
            {
                Dictionary<string, string> queryString = ServiceBase.DefaultParameters();

                if (!String.IsNullOrWhiteSpace(userId))
                    queryString.Add("userId", userId);
                else
                    return null;

                using (var wrapper = MobileServiceClientSession.Create())
                {
                    var result = await wrapper.MobileServiceClient.InvokeApiAsync<NotificationResult>("usernotifications", HttpMethod.Get, queryString);
                    ret = result;
                    ret.StatusCode = (int)ReturnResults.StatusCode.Success;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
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
