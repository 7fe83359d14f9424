/*
 * Inserts single seed rows into the SocialConnection and SuggestedSocialConnection tables. Each
 * method first enables master-key access on the shared MSConnectionManager before taking the table
 * from its client. Both methods catch any exception and rethrow it, so insert or connection
 * failures still reach the caller.
 */
using System;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business
{
    public static class SocialSeed
    {
        #region game

        public static async Task AddSocialConnections(string masterKey)
        {
            try
            {
                //We need access to Master key
                MSConnectionManager.ActivateMasterKeyAccess(masterKey);

                IMobileServiceTable<SocialConnection> tbl = MSConnectionManager.MSClient.GetTable<SocialConnection>();
                // The seed connection has the placeholder user "Seed" following itself with status
                // Followed.
                var intitialSocialConnection = new SocialConnection() { UserId = "Seed", FollowedUserId = "Seed", Status = UserConnectionStatus.Followed};
                await tbl.InsertAsync(intitialSocialConnection);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        public static async Task AddSuggestedSocialConnections(string masterKey)
        {
            try
            {
                //We need access to Master key
                MSConnectionManager.ActivateMasterKeyAccess(masterKey);

                IMobileServiceTable<SuggestedSocialConnection> tbl = MSConnectionManager.MSClient.GetTable<SuggestedSocialConnection>();
                // The suggestion uses the placeholder name and suggestion type "Seed", country
                // code "NOR" and 1 point.
                var intitialSocialConnection = new SuggestedSocialConnection() 
                { 
                    CountryCode = "NOR",
                    Points = 1,
                    Name = "Seed",
                    ImageUrl = "http://res.cloudinary.com/sample-cloud/image/upload/v1449229926/D8D31A246E04D5CB390FE8BEDD223020.jpg",
                    SuggestionType = "Seed"
                };
                await tbl.InsertAsync(intitialSocialConnection);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
