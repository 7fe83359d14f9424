/*
 * Fetches highscore data from the mobile service's custom API endpoints and wraps each answer with
 * a numeric status code rather than throwing. Each method opens its own session through
 * MobileServiceClientSession.Create, sends a GET with query values, and disposes the session once
 * the call finishes. The class keeps no state, so calls do not depend on each other or on their
 * order. Callers read StatusCode first: it stays 0 when no exception occurs, and on any failure
 * the list is null and the code comes from ApiStatusCode.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public class HighscoreService
    {
        /// <summary>
        /// The unpaged overload sends only the level to the "highscorelist" endpoint.
        /// </summary>
        public async Task<HighscoreListResult> GetHighscoreListAsync(int level)
        {
            // Stays 0 unless a catch block runs, so 0 is how callers tell success.
            int statusCode = 0;
            List<HighscoreUser> highscoreList = null;

            try
            {
                // The using block disposes the session after the awaited call completes, whether
                // it succeeds or throws.
                using (var mobileServiceSession = MobileServiceClientSession.Create())
                {
                    // The level goes as a string query value, and the JSON response is
                    // deserialized straight into the list.
                    highscoreList = await mobileServiceSession.MobileServiceClient.InvokeApiAsync<List<HighscoreUser>>("highscorelist", HttpMethod.Get, new Dictionary<string, string> { { "level", level.ToString() } });
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Check if Bad Request of Unauthorized, if so, there is something very wrong.
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    statusCode = (int)ApiStatusCode.BadRequestError;
                }
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    statusCode = (int)ApiStatusCode.UnAuthorizedError;
                }
                else
                {
                    // Any other HTTP status from the service, for example 404 or 500, is reported
                    // as a connection problem.
                    statusCode = (int)ApiStatusCode.ConnectionError;
                }
            }
            catch (Exception)
            {
                statusCode = (int)ApiStatusCode.SystemError;
            }

            // On failure HighscoreList is null, so callers must check StatusCode before using the
            // list.
            return new HighscoreListResult
            {
                StatusCode = statusCode, 
                HighscoreList = highscoreList
            };
        }

        /// <summary>
        /// The paged overload uses the same endpoint and adds skip and take; for example level 3,
        /// skip 20, take 10 sends level=3, skip=20, take=10.
        /// </summary>
        public async Task<HighscoreListResult> GetHighscoreListAsync(int level, int skip, int take)
        {
            int statusCode = 0;
            List<HighscoreUser> highscoreList = null;

            try
            {
                using (var mobileServiceSession = MobileServiceClientSession.Create())
                {
                    highscoreList = await mobileServiceSession.MobileServiceClient.InvokeApiAsync<List<HighscoreUser>>("highscorelist", HttpMethod.Get, new Dictionary<string, string> { { "level", level.ToString() }, { "skip", skip.ToString() }, { "take", take.ToString() } });
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Same mapping as the unpaged overload; any other HTTP status becomes
                // ConnectionError.
                if (ex.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    statusCode = (int)ApiStatusCode.BadRequestError;
                }
                else if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    statusCode = (int)ApiStatusCode.UnAuthorizedError;
                }
                else
                {
                    statusCode = (int)ApiStatusCode.ConnectionError;
                }
            }
            catch (Exception)
            {
                // Non-service exceptions become SystemError here as well, leaving the list null.
                statusCode = (int)ApiStatusCode.SystemError;
            }

            return new HighscoreListResult
            {
                StatusCode = statusCode, 
                HighscoreList = highscoreList
            };
        }

        /// <summary>
        /// Fetches one top-score entry list for the level overview from a separate endpoint.
        /// </summary>
        public async Task<HighscoreLevelOverviewResult> GetHighscoreLevelOverviewListAsync()
        {
            int statusCode = 0;
            List<HighscoreLevelTopScore> highscoreLevelTopScoreList = null;

            try
            {
                using (var mobileServiceSession = MobileServiceClientSession.Create())
                {
                    // A fixed liveEventVersion value of "1.0.0" is always sent with this request.
                    highscoreLevelTopScoreList = await mobileServiceSession.MobileServiceClient.InvokeApiAsync<List<HighscoreLevelTopScore>>("highscorelistoverview", HttpMethod.Get, new Dictionary<string, string> { { "liveEventVersion", "1.0.0" } });
                }

            }
            catch (MobileServiceInvalidOperationException ex)
            {
               // Only Unauthorized gets its own code here; a 400 response falls through to
               // ConnectionError, unlike in the two highscorelist methods.
               if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    statusCode = (int)ApiStatusCode.UnAuthorizedError;
                }
                else
                {
                    statusCode = (int)ApiStatusCode.ConnectionError;
                }
            }
            catch (Exception)
            {
                statusCode = (int)ApiStatusCode.SystemError;
            }

            return new HighscoreLevelOverviewResult
            {
                StatusCode = statusCode, 
                HighscoreLevelTopScoreList = highscoreLevelTopScoreList
            };
        }

        /// <summary>
        /// Fetches the overall ranking and handles errors the same way as the overview method.
        /// </summary>
        public async Task<HighscoreOverallListResult> GetHighscoreOverallListAsync()
        {
            int statusCode = 0;
            List<HighscoreOverallUser> highscoreoverallUserList = null;

            try
            {
                using (var mobileServiceSession = MobileServiceClientSession.Create())
                {
                    // The empty dictionary means no query values are added to this request.
                    highscoreoverallUserList = await mobileServiceSession.MobileServiceClient.InvokeApiAsync<List<HighscoreOverallUser>>("highscoreoverall", HttpMethod.Get, new Dictionary<string, string> { });
                }

            }
            catch (MobileServiceInvalidOperationException ex)
            {
               if (ex.Response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    statusCode = (int)ApiStatusCode.UnAuthorizedError;
                }
                else
                {
                    statusCode = (int)ApiStatusCode.ConnectionError;
                }
            }
            catch (Exception)
            {
                statusCode = (int)ApiStatusCode.SystemError;
            }

            // As in the other methods, the list stays null whenever StatusCode is not 0.
            return new HighscoreOverallListResult
            {
                StatusCode = statusCode, 
                HighscoreOverallUserList = highscoreoverallUserList
            };
        }

    }
}
