/*
 * Wraps the mobile service's userconnections API for the client. Four read methods (search,
 * followers, following and suggestions) send GET requests with query parameters. Six status
 * methods funnel into one private helper that posts a ConnectionStatusRequest to
 * statusChangeRequest. Each call opens its own session through MobileServiceClientSession.Create
 * and disposes it when the call ends, so nothing is shared between calls. Service failures are not
 * rethrown; they become a StatusCode on the returned result, which callers must inspect.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Model.Connection;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserConnectionService : IUserConnectionService
    {
        /// <summary>
        /// Requires both a non-blank userId and a non-blank searchText. If either is null, empty or
        /// whitespace, the method returns null before any request is sent, so callers must handle
        /// null as well as a status code.
        /// </summary>
        public async Task<UserConnectionsResult> Search(string userId, string searchText)
        {
            // Created up front so the catch blocks have an object to set the status on. On failure
            // the caller receives this empty instance with only StatusCode filled in.
            UserConnectionsResult result = new UserConnectionsResult();
            try
            {
                var parameters = ServiceBase.DefaultParameters();
                if (!string.IsNullOrWhiteSpace(userId))
                    parameters.Add("userId", userId);
                else
                    return null;
                if (!string.IsNullOrWhiteSpace(searchText))
                    parameters.Add("searchText", searchText);
                else
                    return null;
                using (var session = MobileServiceClientSession.Create())
                {
                    // Replaces the placeholder with the deserialized response. Success is set only
                    // after the await completes without throwing.
                    result = await session.MobileServiceClient.InvokeApiAsync<UserConnectionsResult>("userconnections/find", HttpMethod.Get, parameters);
                    result.StatusCode = ResultStatusCode.Success;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                // Maps the service's HTTP status: 400 becomes BadRequestError and 401 becomes
                // Unauthorized. Every other status, for example 404 or 500, is reported as
                // NetworkError.
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    result.StatusCode = ResultStatusCode.BadRequestError;
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    result.StatusCode = ResultStatusCode.Unauthorized;
                else
                {
                    result.StatusCode = ResultStatusCode.NetworkError;
                }
            }
            catch (Exception)
            {
                // Any other exception from the try block is reported as OtherError rather than
                // propagated to the caller.
                result.StatusCode = ResultStatusCode.OtherError;
            }

            return result;
        }

        /// <summary>
        /// Only userId is required. The optional onBehalfOfUserId is added only when it is
        /// non-blank and differs from userId. For example, GetFollowers("a", "a") sends just
        /// userId=a, while GetFollowers("a", "b") sends both parameters.
        /// </summary>
        public async Task<UserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId= null)
        {
            UserConnectionsResult result = new UserConnectionsResult();
            try
            {
                var parameters = ServiceBase.DefaultParameters();
                if (!string.IsNullOrWhiteSpace(userId))
                    parameters.Add("userId", userId);
                else
                    return null;
                if (!string.IsNullOrWhiteSpace(onBehalfOfUserId) && userId != onBehalfOfUserId)
                    parameters.Add("onBehalfOfUserId", onBehalfOfUserId);
                using (var session = MobileServiceClientSession.Create())
                {
                    result = await session.MobileServiceClient.InvokeApiAsync<UserConnectionsResult>("userconnections/followers", HttpMethod.Get, parameters);
                    result.StatusCode = ResultStatusCode.Success;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    result.StatusCode = ResultStatusCode.BadRequestError;
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    result.StatusCode = ResultStatusCode.Unauthorized;
                else
                {
                    result.StatusCode = ResultStatusCode.NetworkError;
                }
            }
            catch (Exception)
            {
                result.StatusCode = ResultStatusCode.OtherError;
            }

            return result;
        }

        /// <summary>
        /// Uses the same parameter rules and error mapping as GetFollowers, against the following
        /// endpoint instead of followers.
        /// </summary>
        public async Task<UserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null)
        {
            UserConnectionsResult result = new UserConnectionsResult();
            try
            {

                var parameters = ServiceBase.DefaultParameters();
                if (!string.IsNullOrWhiteSpace(userId))
                    parameters.Add("userId", userId);
                else
                    return null;
                if (!string.IsNullOrWhiteSpace(onBehalfOfUserId) && userId != onBehalfOfUserId)
                {
                    parameters.Add("onBehalfOfUserId", onBehalfOfUserId);
                }
                using (var session = MobileServiceClientSession.Create())
                {
                    result = await session.MobileServiceClient.InvokeApiAsync<UserConnectionsResult>("userconnections/following", HttpMethod.Get, parameters);
                    result.StatusCode = ResultStatusCode.Success;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    result.StatusCode = ResultStatusCode.BadRequestError;
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    result.StatusCode = ResultStatusCode.Unauthorized;
                else
                {
                    result.StatusCode = ResultStatusCode.NetworkError;
                }
            }
            catch (Exception)
            {
                result.StatusCode = ResultStatusCode.OtherError;
            }

            return result;
        }

        /// <summary>
        /// Needs only a non-blank userId; no search text or on-behalf-of id is sent.
        /// </summary>
        public async Task<UserConnectionsResult> GetSuggestions(string userId)
        {
            UserConnectionsResult result = new UserConnectionsResult();
            try
            {
                var parameters = ServiceBase.DefaultParameters();
                if (!string.IsNullOrWhiteSpace(userId))
                    parameters.Add("userId", userId);
                else
                    return null;
                using (var session = MobileServiceClientSession.Create())
                {
                    result = await session.MobileServiceClient.InvokeApiAsync<UserConnectionsResult>("userconnections/suggestions", HttpMethod.Get, parameters);
                    result.StatusCode = ResultStatusCode.Success;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    result.StatusCode = ResultStatusCode.BadRequestError;
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    result.StatusCode = ResultStatusCode.Unauthorized;
                else
                {
                    result.StatusCode = ResultStatusCode.NetworkError;
                }
            }
            catch (Exception)
            {
                result.StatusCode = ResultStatusCode.OtherError;
            }

            return result;
        }

        /// <summary>
        /// Sent by the asking user: userId is the requester and requestedUserId is the target, with
        /// IsResponse false.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> RequestFollow(string userId, string requestedUserId)
        {
           return await RequestConnectionStatus(userId, requestedUserId, UserConnectionStatus.Followed, false);
        }

        public async Task<ConnectionStatusRequestResult> Unfollow(string userId, string requestedUserId)
        {
            return await RequestConnectionStatus(userId, requestedUserId, UserConnectionStatus.Unfollowed, false);
        }

        /// <summary>
        /// Shared by all six status methods. It builds the request body and sends it through the
        /// two-type-argument InvokeApiAsync overload, which posts the body as JSON. Unlike the read
        /// methods it performs no blank-id check, so empty ids reach the service and any rejection
        /// comes back as a status code. The error mapping matches the read methods.
        /// </summary>
        private static async Task<ConnectionStatusRequestResult> RequestConnectionStatus(string userId, string requestedUserId, UserConnectionStatus requestedStatus, bool isResponse = false)
        {
            ConnectionStatusRequestResult result = new ConnectionStatusRequestResult();
            try
            {

                // LiveEventVersion is a fixed string included in every status-change body.
                var request = new ConnectionStatusRequest()
                {
                    LiveEventVersion = "1.4.0",
                    UserId = userId,
                    RequestedUserId = requestedUserId,
                    RequestedStatus = requestedStatus,
                    IsResponse = isResponse
                };
                using (var session = MobileServiceClientSession.Create())
                {
                    result = await session.MobileServiceClient.InvokeApiAsync<ConnectionStatusRequest, ConnectionStatusRequestResult>("userconnections/statusChangeRequest", request);
                    result.StatusCode = ResultStatusCode.Success;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    result.StatusCode = ResultStatusCode.BadRequestError;
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    result.StatusCode = ResultStatusCode.Unauthorized;
                else
                {
                    result.StatusCode = ResultStatusCode.NetworkError;
                }
            }
            catch (Exception)
            {
                result.StatusCode = ResultStatusCode.OtherError;
            }
            return result;
        }

        /// <summary>
        /// The arguments are swapped before the call. The other user (requestedUserId) becomes the
        /// request's UserId, and the caller's userId becomes its RequestedUserId. IsResponse is
        /// true, so the body describes the original follow request being answered with Followed.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> AcceptFollow(string userId, string requestedUserId)
        {
            return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Followed, true);
        }

        /// <summary>
        /// Uses the same id swap and IsResponse true as AcceptFollow, but answers with Unfollowed.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> DeclineFollow(string userId, string requestedUserId)
        {
            return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Unfollowed, true);
        }

        /// <summary>
        /// Also swaps the ids, sending requestedUserId as UserId and userId as RequestedUserId. The
        /// status is Blocked and IsResponse is left at its default of false.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> Block(string userId, string requestedUserId)
        {
            return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Blocked);
        }

        /// <summary>
        /// No separate unblocked status is sent. The swapped ids go out with Unfollowed, the status
        /// Unfollow also uses, but in the opposite id order from Unfollow.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> UnBlock(string userId, string requestedUserId)
        {
            return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Unfollowed);
        }
    }
}
