/*
 * Reads the newest news feed entries and the news profile image URL from Azure Mobile Services
 * tables and wraps each in a result object. A status code reports the outcome: 0 for success, 6
 * for a Mobile Services error and 5 for any other exception, and failures are logged. Each method
 * opens its own client session and disposes it once the query finishes, so the two share no state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using System.Net.Http.Headers;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Base;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// News feed services class implements the Mobile Services client
    /// library to perform calls against Windows Azure.
    /// </summary>
    public class NewsFeedServices : BaseItem<NewsFeed>, INewsFeedServices
    {
        /// <summary>
        /// Gets news feed async.
        /// </summary>
        public async Task<TwitterResult<NewsFeed>> GetNewsFeedAsync()
        {
            // Created before the try so a result object is returned even when the query fails.
            TwitterResult<NewsFeed> newsFeedResult = new TwitterResult<NewsFeed>();

            try
            {
                using (IMobileServiceClientSession newsFeedSession = MobileServiceClientSession.Create())
                {
                    // Ordering comes before Take, so the 50 rows kept are those with the highest
                    // TwitterStrId rather than any 50.
                    newsFeedResult.TwitterFeed = await newsFeedSession.MobileServiceClient.GetTable<NewsFeed>().OrderByDescending(t => t.TwitterStrId).Take(50).ToListAsync();
                    // Reached only if the awaited query did not throw.
                    newsFeedResult.StatusCode = 0;
                }
            }
            catch (MobileServiceInvalidOperationException ioEx)
            {
                new LogService().Log("Could not get news feed. Mobile service error.", ioEx, LogService.LogType.Error);
                // This catch must stay above the general one, or Mobile Services errors would be
                // reported as 5.
                newsFeedResult.StatusCode = 6;
            }
            catch (Exception ex)
            {
                new LogService().Log("Could not get news feed. General error.", ex, LogService.LogType.Error);
                newsFeedResult.StatusCode = 5;
            }

            return newsFeedResult;
        }

        /// <summary>
        /// Gets news feed profile async.
        /// </summary>
        public async Task<TwitterProfileResult> GetNewsFeedProfileAsync()
        {
            TwitterProfileResult newsFeedProfileResult = new TwitterProfileResult();

            try
            {
                using (IMobileServiceClientSession globalVarSession = MobileServiceClientSession.Create())
                {
                    IMobileServiceTable<GlobalVariables> mobileServiceTable = globalVarSession.MobileServiceClient.GetTable<GlobalVariables>(); 

                    // If no row has this key, the list is empty and First() below throws, which
                    // the general catch turns into status 5.
                    var newsProfile = await mobileServiceTable.Where(v => v.Key == "newsProfileImageUrl").Take(1).ToListAsync();

                    // StatusCode is set before First() runs; if First() throws, the catch
                    // overwrites the 0 with 5.
                    newsFeedProfileResult.StatusCode = 0;
                    newsFeedProfileResult.TwitterProfileUrl = newsProfile.First().Value;
                }
            }
            catch (MobileServiceInvalidOperationException ioEx)
            {
                 new LogService().Log("Could not get twitter profile. Mobile services error.", ioEx, LogService.LogType.Error);
                newsFeedProfileResult.StatusCode = 6;
            }
            catch (Exception ex)
            {
                new LogService().Log("Could not get twitter profile. General error.", ex, LogService.LogType.Error);
                newsFeedProfileResult.StatusCode = 5;
            }

            return newsFeedProfileResult;
        }

       
    }
}
