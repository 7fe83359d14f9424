/*
 * Inserts one navigation event, holding the user id and a description, into the mobile service's
 * UserNavigationLog table through a short-lived session. Unlike the highscore and log services, it
 * passes failures on to the caller instead of turning them into a result.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    [System.Obsolete("This class is deprecated, please use Google Analytics for logging navigation.")]
    public class LogNavigationService
    {
        [System.Obsolete("This method is deprecated, please use Google Analytics for logging navigation.")]
        public async Task LogNavigation(string userId, string eventDescription)
        {
            try
            {
                // Only the description and the user id are set on the record; any other fields
                // keep their defaults.
                var userNavigationLog = new UserNavigationLog
                {
                  EventDescription = eventDescription, UserId = userId,  
                }; 
                using (var mobileServiceSession = MobileServiceClientSession.Create())
                {
                    IMobileServiceTable<UserNavigationLog> userNavigationLogTable;
                    userNavigationLogTable = mobileServiceSession.MobileServiceClient.GetTable<UserNavigationLog>();
                    // The insert is awaited inside the using block, so the session is still open
                    // while the request runs.
                    await userNavigationLogTable.InsertAsync(userNavigationLog);
                }
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller, so callers must handle insert or
                // connection failures themselves.
                throw ex;
            }
        }
    }
}
