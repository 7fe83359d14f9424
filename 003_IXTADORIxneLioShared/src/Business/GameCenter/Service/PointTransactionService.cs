/*
 * Sends finished-game, event-game and sharing records to the mobile service's point transaction
 * APIs and turns each reply into a PointTransactionResult. Each of the three methods opens its own
 * short-lived client session, posts the payload and, on failure, maps the exception to a numeric
 * status code before logging it with the payload's user id. Status 0 means the call returned, 1
 * marks any exception other than a service error, and service errors give 6, 16 or 17. The class
 * holds no fields, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using IXTADOR.IxneLio.Shared.Business.CustomApi;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults.ReturnResultDeviceReminder;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    /// <summary>
    /// Catches the exceptions raised by the API call and reports them through StatusCode, so
    /// callers read the outcome from the result object.
    /// </summary>
    public class PointTransactionService : IPointTransactionService
    {
        /// <summary>
        /// Method called when registering the result of a Finished game
        /// </summary>
        /// <param name="gameInfo"></param>
        /// <returns></returns>
        public async Task<ReturnResults.PointTransactionResult> RegisterPointTransactionFromFinishedGame(
            GameInfo gameInfo)
        {
            // Stays 0 unless a catch block runs, so 0 in the result means the POST returned
            // without an exception.
            var statusFail = 0;

            // Null whenever the call fails; the result initializer below checks it before reading
            // ratings or achievements.
            PointTransactionExtendedResult returnedObject = null;

            try
            {
                // A new session per call; the using block disposes it once the awaited response
                // has arrived.
                using (var aSessionA = MobileServiceClientSession.Create())
                {
                    returnedObject =
                        await
                            aSessionA.MobileServiceClient.InvokeApiAsync<GameInfo, PointTransactionExtendedResult>(
                                "pointtransaction", gameInfo, HttpMethod.Post, null);
                }
            }
            catch (MobileServiceInvalidOperationException exception)
            {
                // Only a 403 changes the code from 6 here; every other service error, whatever its
                // status or body, ends as 6.
                if ((int)exception.Response.StatusCode == 400 &&
                    exception.Response.Content.ReadAsStringAsync().Result == "TransactionTypeNotValid")
                {
                    statusFail = 6;
                }
                else if ((int)exception.Response.StatusCode == 403)
                {
                    // Example: a 403 reply sets 16 and leaves returnedObject null, so the caller
                    // gets null OldRating and Rating and an empty achievements list.
                    statusFail = 16;
                }
                else if ((int)exception.Response.StatusCode == 400 && exception.Message == "ErrorRegisterSinglePlayerMatch")
                {
                    statusFail = 6;
                }
                else
                {
                    statusFail = 6;
                }

                // Logged after the status is chosen, tagged with the game's user id; the message
                // is the same for every service-error branch.
                new LogService().Log("Problems with point registration", exception, LogService.LogType.Error,
                    gameInfo.UserId);
            }
            catch (Exception exception)
            {
                // Any exception that is not a service error, such as a network failure, maps to 1;
                // this general catch has to stay after the more specific one.
                statusFail = 1;

                new LogService().Log("Problems with point registration. General error. Probably network failure",
                    exception,
                    LogService.LogType.Error, gameInfo.UserId);
            }

            // Built on both the success and failure paths; Achievements falls back to an empty
            // list rather than null, so callers can enumerate it without a check.
            var resultSet = new ReturnResults.PointTransactionResult
            {
                StatusCode = statusFail,
                PointsTransactionResult = returnedObject,
                OldRating = returnedObject == null ? null : returnedObject.OldRating,
                Rating = returnedObject == null ? null : returnedObject.Rating,
                Achievements = returnedObject == null
                    ? new List<Achievement>()
                    : returnedObject.Achievements
            };

            return resultSet;
        }
        /// <summary>
        /// Method called when registring a event game
        /// </summary>
        /// <param name="gameInfo"></param>
        /// <returns></returns>
        [Obsolete("This method is deprecated. Use RegisterPointTransactionFromFinishedGame method instead. Only event games are registered as regular games.")]
        public async Task<ReturnResults.PointTransactionResult> RegisterPointTransactionFromFinishedEventGame(GameInfo gameInfo)
        {
            // Same status scheme as the finished-game method: 0 when the call returns, 16 for a
            // 403, 6 for other service errors and 1 for anything else.
            var statusFail = 0;

            PointsTransaction returnedObject = null;

            try
            {
                using (var aSessionA = MobileServiceClientSession.Create())
                {
                    // Posts to the event endpoint and expects a plain PointsTransaction, so no
                    // ratings or achievements come back.
                    returnedObject =
                        await
                            aSessionA.MobileServiceClient.InvokeApiAsync<GameInfo, PointsTransaction>(
                                "pointtransactionevent", gameInfo, HttpMethod.Post, null);
                }
            }
            catch (MobileServiceInvalidOperationException exception)
            {
                if ((int)exception.Response.StatusCode == 400 &&
                    exception.Response.Content.ReadAsStringAsync().Result == "TransactionTypeNotValid")
                {
                    statusFail = 6;
                }
                else if ((int)exception.Response.StatusCode == 403)
                {
                    statusFail = 16;
                }
                else if ((int)exception.Response.StatusCode == 400 && exception.Message == "ErrorRegisterSinglePlayerMatch")
                {
                    statusFail = 6;
                }
                else
                {
                    statusFail = 6;
                }

                new LogService().Log("Problems with point registration", exception, LogService.LogType.Error,
                    gameInfo.UserId);
            }
            catch (Exception exception)
            {
                statusFail = 1;

                new LogService().Log("Problems with point registration. General error", exception,
                    LogService.LogType.Error, gameInfo.UserId);
            }

            // Unlike the finished-game result, only StatusCode and the transaction are set; the
            // rating and achievement properties keep their defaults.
            var resultSet = new ReturnResults.PointTransactionResult
            {
                StatusCode = statusFail,
                PointsTransactionResult = returnedObject
            };

            return resultSet;
        }

        /// <summary>
        /// Posts a sharing record to the same "pointtransaction" endpoint as finished games, but
        /// with a ShareGameInfo body and a PointsTransaction reply.
        /// </summary>
        public async Task<ReturnResults.PointTransactionResult> RegisterPointTransactionFromSharing(
            ShareGameInfo gameInfo)
        {
            var statusFail = 0;

            PointsTransaction returnedObject = null;

            try
            {
                using (var aSessionA = MobileServiceClientSession.Create())
                {
                    returnedObject =
                        await
                            aSessionA.MobileServiceClient.InvokeApiAsync<ShareGameInfo, PointsTransaction>(
                                "pointtransaction", gameInfo, HttpMethod.Post, null);
                }
            }
            catch (MobileServiceInvalidOperationException exception)
            {
                // Here each branch is chosen by the exact response body of a 400 reply:
                // "UserUowId" gives 16 and "Sharing100Error" gives 17, while any other status, 403
                // included, ends as 6.
                if ((int)exception.Response.StatusCode == 400 &&
                    exception.Response.Content.ReadAsStringAsync().Result == "TransactionTypeNotValid")
                {
                    statusFail = 6;
                }
                else if ((int)exception.Response.StatusCode == 400 && exception.Response.Content.ReadAsStringAsync().Result == "UserUowId")
                {
                    statusFail = 16;
                }
                else if ((int)exception.Response.StatusCode == 400 && exception.Response.Content.ReadAsStringAsync().Result == "Sharing100Error")
                {
                    statusFail = 17;
                }
                else if ((int)exception.Response.StatusCode == 400 && exception.Response.Content.ReadAsStringAsync().Result == "ErrorRegisterSinglePlayerMatch")
                {
                    statusFail = 6;
                }
                else
                {
                    statusFail = 6;
                }

                // Uses a message distinct from the game methods' messages, together with the
                // share's user id.
                new LogService().Log("Problems with point registration when sharing.", exception,
                    LogService.LogType.Error,
                    gameInfo.UserId);
            }
            catch (Exception exception)
            {
                // Exceptions that are not service errors give 1, the same as in the other two
                // methods.
                statusFail = 1;

                new LogService().Log("Problems with point registration when sharing. General error.", exception,
                    LogService.LogType.Error, gameInfo.UserId);
            }

            // On failure PointsTransactionResult is null and StatusCode carries the mapped code;
            // on success StatusCode is 0.
            var resultSet = new ReturnResults.PointTransactionResult
            {
                StatusCode = statusFail,
                PointsTransactionResult = returnedObject
            };

            return resultSet;
        }
    }
}
