/*
 * Fetches one user's gameplay stats by posting a request object to the usergameplaydata API,
 * optionally scoped to a challenge or made on behalf of another user. Failures never throw to the
 * caller: HTTP 400 and 401 responses map to distinct permission-related codes, and other service
 * errors and general exceptions map to generic ones. In every failure case the stats stay null,
 * and unlike EventService nothing is logged.
 */
using System;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Microsoft.WindowsAzure.MobileServices;
using them = IXTADOR.IxneLio.Shared.Business.CustomApi;
using System.Net.Http;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public class GameStatsService
    {
        /// <summary>
        /// A null or empty gameCenterId returns at once with Success and null stats, without
        /// contacting the service.
        /// </summary>
        public async Task<UserGameStatsResult> GetUserGameStats(string gameCenterId, string challengeId = null, string onBehalfOfUserId = null)
        {
            var statusCode = BasicReturnResult.StatusCodes.Success;
            them.UserGameStats userGameStats = null;

            var userGameStatsResult = new UserGameStatsResult
            {
                StatusCode = statusCode,
                UserGameStats = userGameStats
            };

            if (string.IsNullOrEmpty(gameCenterId))
                return userGameStatsResult;

            // challengeId and onBehalfOfUserId are copied unchanged into the posted body object,
            // so they may be null.
            var userGameStatsRequest = new UserGameStatsRequest
            {
                UserId = gameCenterId,
                LiveEventVersion = "1.0.0",
                ChallengeId = challengeId,
                OnBehalfOfUserId = onBehalfOfUserId
            };

            try
            {
                using (var mobileServicesClientSession = MobileServiceClientSession.Create())
                {
                    userGameStats = await mobileServicesClientSession.MobileServiceClient.InvokeApiAsync<UserGameStatsRequest, them.UserGameStats>(
                        "usergameplaydata",
                        userGameStatsRequest,
                        HttpMethod.Post,
                        null);

                    userGameStatsResult.UserGameStats = userGameStats;
                }
            }
            catch (MobileServiceInvalidOperationException mobileServicesEx)
            {
                // Maps the HTTP status of the failed response. For example, a 401 becomes
                // MissingUserDataPermission, while a 500 falls to the default
                // ExceptionMobileServicesInvalidOperation.
                switch (mobileServicesEx.Response.StatusCode)
                {
                    case System.Net.HttpStatusCode.BadRequest:
                        statusCode = BasicReturnResult.StatusCodes.ForbiddenUserDataRequest;
                        break;

                    case System.Net.HttpStatusCode.Unauthorized:
                        statusCode = BasicReturnResult.StatusCodes.MissingUserDataPermission;
                        break;

                    default:
                        statusCode = BasicReturnResult.StatusCodes.ExceptionMobileServicesInvalidOperation;
                        break;
                }
            }
            catch (Exception)
            {
                statusCode = BasicReturnResult.StatusCodes.ExceptionGeneral;
            }

            // The status is applied once at the end from the local variable, so the success path
            // keeps Success and each catch only needs to change the local.
            userGameStatsResult.StatusCode = statusCode;

            return userGameStatsResult;
        }
    }
}
