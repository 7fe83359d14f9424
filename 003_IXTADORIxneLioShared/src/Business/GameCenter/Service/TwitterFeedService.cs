/*
 * Reads up to 50 feed entries and a single profile image URL from Azure Mobile Services tables,
 * and wraps each in a result object with a status code. Each method opens its own client session,
 * runs one query and sets ResultKeys.Success when it completes. A
 * MobileServiceInvalidOperationException is logged and mapped to InternalError, and any other
 * exception is logged and mapped to Error, so callers get a result object instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Base;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.Services;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public class TwitterFeedService : BaseItem<TwitterFeed>, ITwitterFeedService
    {
        public async Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync()
        {
            var twitterFeedResult = new TwitterResult<TwitterFeed>();

            try
            {
                // The using block disposes the session even when the query throws, before the
                // catch blocks run.
                using (var mobileServiceClientSession = MobileServiceClientSession.Create())
                {

                    // The newest 50 entries by TwitterStrId come first; a smaller table yields
                    // fewer rows, and an empty table yields an empty list with Success.
                    List<TwitterFeed> twitterFeedList = await mobileServiceClientSession.MobileServiceClient.GetTable<TwitterFeed>()
                        .OrderByDescending(t => t.TwitterStrId)
                        .Take(50)
                        .ToListAsync();

                    twitterFeedResult.TwitterFeed = twitterFeedList;
                    twitterFeedResult.StatusCode = ResultKeys.Success;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                var logService = new LogService();
                logService.Log("Could not get twitter feed, internal error.", ex, LogService.LogType.Error);
                twitterFeedResult.StatusCode = ResultKeys.InternalError;
            }
            catch (Exception ex)
            {
                var logService = new LogService();
                logService.Log("Could not get twitter feed.", ex, LogService.LogType.Error);
                twitterFeedResult.StatusCode = ResultKeys.Error;
            }

            // TwitterFeed is assigned only on success, so callers must check StatusCode before
            // reading it.
            return twitterFeedResult;
        }

        public async Task<TwitterProfileResult> GetTwitterFeedProfileAsync()
        {
            var twitterProfileResult = new TwitterProfileResult();

            try
            {
                using (var mobileServiceClientSession = MobileServiceClientSession.Create())
                {
                    var globalVariableTable = mobileServiceClientSession.MobileServiceClient.GetTable<GlobalVariables>();

                    // Take(1) limits the query to one row, even if several rows share the key.
                    List<GlobalVariables> twitterProfileList = await globalVariableTable.Where(v => v.Key == "twitterProfileImageUrl").Take(1).ToListAsync();

                    twitterProfileResult.StatusCode = ResultKeys.Success;
                    // When no row matches, First() throws InvalidOperationException, which the
                    // general catch turns into Error and overwrites the Success set just above.
                    twitterProfileResult.TwitterProfileUrl = twitterProfileList.First().Value;
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                var logService = new LogService();
                logService.Log("Could not get twitter profile, internal error.", ex, LogService.LogType.Error);
                twitterProfileResult.StatusCode = ResultKeys.InternalError;
            }
            catch (Exception ex)
            {
                var logService = new LogService();
                logService.Log("Could not get twitter profile.", ex, LogService.LogType.Error);
                twitterProfileResult.StatusCode = ResultKeys.Error;
            }

            // TwitterProfileUrl is never assigned on either failure path.
            return twitterProfileResult;
        }
    }
}
