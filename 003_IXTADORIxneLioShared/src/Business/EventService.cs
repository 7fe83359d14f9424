/*
 * Calls the mobile-service custom APIs for live events: listing all events, the older
 * available-events listing, one user's events, and joining an event. Each method opens a client
 * session in a using block, invokes one API, and turns failures into a status code on the returned
 * result instead of throwing. Each failure is logged through LogService. Only a missing user ID in
 * UserEvents or Join escapes as an exception, because that check runs before the try block.
 */
using System;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Holds no state, and every method creates and disposes its own client session, so calls do
    /// not depend on each other or on call order.
    /// </summary>
    public class EventService
    {
        /// <summary>
        /// Fetches every event with a GET to the allevents API, sending no parameters.
        /// </summary>
        public async Task<AllEventsResult> AllEvents()
        {
            // Created up front so the catch blocks have an object to mark: if the call throws,
            // this empty instance is what gets returned.
            AllEventsResult allEventsResult = new AllEventsResult();

            try
            {
                // The session is disposed when the block exits, including when the awaited call
                // throws.
                using (var mobileServicesClientSession = MobileServiceClientSession.Create())
                {
                    allEventsResult = await mobileServicesClientSession.MobileServiceClient.InvokeApiAsync<AllEventsResult>(
                        "allevents",
                        HttpMethod.Get,
                        null);

                    // Reached only when the call and deserialization both succeed, and it
                    // overwrites whatever status the replacement object carried.
                    allEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.Success;
                }
            }
            catch (MobileServiceInvalidOperationException mobileServicesEx)
            {
                // This handler comes before the general one so that service-side failures get
                // their own status code; the Exception handler below would otherwise take them
                // all.
                allEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionMobileServicesInvalidOperation;
                new LogService().Log(
                    "Mobile services invalid operation when retrieving event",
                    mobileServicesEx,
                    LogService.LogType.Error);
            }
            catch (Exception ex)
            {
                allEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionGeneral;
                new LogService().Log(
                    "General failure when retrieving event",
                    ex,
                    LogService.LogType.Error);
            }

            return allEventsResult;
        }

        /// <summary>
        /// Differs from AllEvents only in the API name and in sending liveEventVersion "1.0.0" as a
        /// query parameter.
        /// </summary>
        [Obsolete("This method is deprecated, please use AllEvents.")]
        public async Task<AvailableEventsResult> AvailableEvents()
        {
            AvailableEventsResult availableEventsResult = new AvailableEventsResult();

            try
            {
                using (var mobileServicesClientSession = MobileServiceClientSession.Create())
                {
                    var userEvents = new Dictionary<string, string>
                    { 
                        { "liveEventVersion", "1.0.0" } 
                    };

                    availableEventsResult = await mobileServicesClientSession.MobileServiceClient.InvokeApiAsync<AvailableEventsResult>(
                        "availableevents",
                        HttpMethod.Get,
                        userEvents);

                    availableEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.Success;
                }
            }
            catch (MobileServiceInvalidOperationException mobileServicesEx)
            {
                availableEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionMobileServicesInvalidOperation;
                new LogService().Log(
                    "Mobile services invalid operation when retrieving event",
                    mobileServicesEx,
                    LogService.LogType.Error);
            }
            catch (Exception ex)
            {
                availableEventsResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionGeneral;
                new LogService().Log(
                    "General failure when retrieving event",
                    ex,
                    LogService.LogType.Error);
            }

            return availableEventsResult;
        }

        /// <summary>
        /// Returns the events tied to one Game Center user. A null or empty ID throws before any
        /// request is made, unlike the other failures, which come back as status codes.
        /// </summary>
        public async Task<EventResult> UserEvents(string gameCenterUserId)
        {
            EventResult eventResult = new EventResult();
            // On a successful call this instance is replaced by the deserialized response, and on
            // a failure one of the catches overwrites the status, so this value is the one that
            // stays only while no call has completed.
            eventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.Success;

            if (string.IsNullOrEmpty(gameCenterUserId))
                throw new Exception("Game Center ID missing");

            try
            {
                var userEvents = ServiceBase.LiveEventParameters();
                userEvents.Add("userId", gameCenterUserId);

                using (var mobileServicesClientSession = MobileServiceClientSession.Create())
                {

                    // The request sends the user ID and liveEventVersion as query parameters.
                    userEvents = new Dictionary<string, string>
                    { 
                        { "userId", gameCenterUserId },
                        { "liveEventVersion", "1.0.0" } 
                    };
                    eventResult = await mobileServicesClientSession.MobileServiceClient.InvokeApiAsync<EventResult>(
                        "userevents",
                        HttpMethod.Get,
                        userEvents);
                }
            }
            catch (MobileServiceInvalidOperationException mobileServicesEx)
            {
                eventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionMobileServicesInvalidOperation;
                new LogService().Log(
                    "Invalid operation when retrieving user event",
                    mobileServicesEx,
                    LogService.LogType.Error,
                    gameCenterUserId);
            }
            catch (Exception ex)
            {
                eventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionGeneral;
                new LogService().Log(
                    "General failure when retrieving event",
                    ex,
                    LogService.LogType.Error,
                    gameCenterUserId);
            }

            return eventResult;
        }

        /// <summary>
        /// Registers a user for an event with a GET to joinevent. The user ID, event ID and
        /// metadata are added to the live-event parameters, and metadata defaults to an empty
        /// string, so that key is always sent.
        /// </summary>
        public async Task<JoinEventResult> Join(string eventId, string gameCenterUserId, string metadata = "")
        {
            JoinEventResult joinEventResult = new JoinEventResult();
            joinEventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.Success;

            if (string.IsNullOrEmpty(gameCenterUserId))
                throw new Exception("Game Center ID missing");

            try
            {
                var userEvents = ServiceBase.LiveEventParameters();
                userEvents.Add("userId", gameCenterUserId);
                userEvents.Add("eventId", eventId);
                userEvents.Add("metadata", metadata);

                using (var mobileServicesClientSession = MobileServiceClientSession.Create())
                {

                    dynamic result = await mobileServicesClientSession.MobileServiceClient.InvokeApiAsync<object>(
                        "joinevent",
                        HttpMethod.Get,
                        userEvents);

                    // The dynamic result is cast straight to bool; a response that cannot convert
                    // throws inside the try and ends as ExceptionGeneral.
                    joinEventResult.Registered = (bool)result;
                }
            }
            catch (MobileServiceInvalidOperationException mobileServicesEx)
            {
                joinEventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionMobileServicesInvalidOperation;
                new LogService().Log(
                    "Mobile services invalid operation when registering event",
                    mobileServicesEx,
                    LogService.LogType.Error,
                    gameCenterUserId);
            }
            catch (Exception ex)
            {
                joinEventResult.StatusCode = ReturnResults.BasicReturnResult.StatusCodes.ExceptionGeneral;
                new LogService().Log(
                    "General failure when registering event",
                    ex,
                    LogService.LogType.Error,
                    gameCenterUserId);
            }

            // On any failure Registered is left unassigned, so callers should check StatusCode
            // before relying on it.
            return joinEventResult;
        }
    }
}
