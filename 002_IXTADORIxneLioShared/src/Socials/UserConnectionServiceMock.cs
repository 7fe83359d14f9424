/*
 * Implements IUserConnectionService by returning locally built results after fixed Task.Delay
 * pauses, with no lookup involved. The three list methods wait 2000 ms, follow and unfollow wait
 * 100 ms, and accept and decline wait 600 ms. No state is shared between calls: each call builds a
 * fresh result object, and every Guid-based Id differs from call to call. The userId and
 * requestedUserId arguments are never read, so any value, null included, gives the same shape of
 * result. Search, Block and UnBlock throw NotSupportedException as soon as they are called, before
 * any Task is returned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business2;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class UserConnectionServiceMock : IUserConnectionService
    {
        /// <summary>
        /// The result has StatusCode 0 and 200 connections named "Player - 0" to "Player - 199"
        /// with Status None. It also has 8 pending entries named "Pending - 0" to "Pending - 7"
        /// with Status Requested and ReciprocatedStatus Accepted. UserSuggestions stays empty.
        /// </summary>
        public async Task<UserConnectionsResult> GetFollowers(string userId)
        {
            await Task.Delay(2000);
            UserConnectionsResult tempResult = new UserConnectionsResult
            {
                StatusCode = 0,
                UserConnections = new List<UserConnectionResult>(),
                PendingApproval = new List<UserConnectionResult>(),
                UserSuggestions = new List<UserConnectionResult>()
            };

            UserConnectionsResult result = null;

            result = tempResult;
            // Replaces the empty list already set by the initializer with another empty one, so
            // the loop below starts from zero entries either way.
            result.UserConnections = new List<UserConnectionResult>();

            // The two Debug lines bracket the list building, so their timestamps show how long
            // generation takes after the delay.
            Log.Debug("Generating result: " + DateTime.Now);
            Random rand = new Random();
            for (int i = 0; i < 200; i++)
            {
                result.UserConnections.Add(new UserConnectionResult
                {
                    Id = Guid.NewGuid().ToString(),
                    CountryCode = "POL",
                    ImageUrl =
                        "https://avatars.example/avatar_48.jpg",
                    Name = "Player - " + i,
                    Status = UserConnectionStatus.None
                });
            }

            // PendingApproval is the list created in the initializer and is not reset, so it holds
            // exactly these 8 entries.
            for (int i = 0; i < 8; i++)
            {
                result.PendingApproval.Add(new UserConnectionResult
                {
                    Id = Guid.NewGuid().ToString(),
                    CountryCode = "POL",
                    ImageUrl =
                        "https://avatars.example/avatar_48.jpg",
                    Name = "Pending - " + i,
                    ReciprocatedStatus = UserConnectionStatus.Accepted,
                    Status = UserConnectionStatus.Requested
                });
            }
            
            Log.Debug("Generated result: " + DateTime.Now);

            return result;
        }

        /// <summary>
        /// Returns 200 entries named "Player - 0" through "Player - 199" with Status Requested and
        /// ReciprocatedStatus None. PendingApproval and UserSuggestions stay empty.
        /// </summary>
        public async Task<UserConnectionsResult> GetFollowing(string userId)
        {
            await Task.Delay(2000);
            UserConnectionsResult tempResult = new UserConnectionsResult
            {
                StatusCode = 0,
                UserConnections = new List<UserConnectionResult>(),
                PendingApproval = new List<UserConnectionResult>(),
                UserSuggestions = new List<UserConnectionResult>()
            };

            UserConnectionsResult result = null;

            result = tempResult;
            result.UserConnections = new List<UserConnectionResult>();

            Log.Debug("Generating result: " + DateTime.Now);
            Random rand = new Random();
            for (int i = 0; i < 200; i++)
            {
                result.UserConnections.Add(new UserConnectionResult
                {
                    Id = Guid.NewGuid().ToString(),
                    CountryCode = "POL",
                    ImageUrl =
                        "https://avatars.example/avatar_48.jpg",
                    Name = "Player - " + i,
                    Status = UserConnectionStatus.Requested, 
                    ReciprocatedStatus = UserConnectionStatus.None
                    
                });
            }

            Log.Debug("Generated result: " + DateTime.Now);

            return result;
        }

        /// <summary>
        /// After the delay, returns StatusCode 0 with all three lists empty, so callers get a
        /// suggestions result with no suggestions.
        /// </summary>
        public async Task<UserConnectionsResult> GetSuggestions()
        {
            await Task.Delay(2000);
            UserConnectionsResult tempResult = new UserConnectionsResult
            {
                StatusCode = 0,
                UserConnections = new List<UserConnectionResult>(),
                PendingApproval = new List<UserConnectionResult>(),
                UserSuggestions = new List<UserConnectionResult>()
            };

            UserConnectionsResult result = null;

            result = tempResult;
            result.UserConnections = new List<UserConnectionResult>();
            return result;
        }

        /// <summary>
        /// The method is not async, so the exception is thrown at call time and no Task is ever
        /// handed back for the caller to await.
        /// </summary>
        public Task<UserConnectionsResult> Search(string searchText)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports a transition from None to Requested with StatusCode 0, whatever ids are passed.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> RequestFollow(string userId, string requestedUserId)
        {
            await Task.Delay(100);
            return new ConnectionStatusRequestResult
            {
                StatusCode = 0,
                currentStatus = UserConnectionStatus.Requested,
                previousStatus = UserConnectionStatus.None
            };
        }

        /// <summary>
        /// Reports the reverse of RequestFollow: previousStatus Requested and currentStatus None.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> Unfollow(string userId, string requestedUserId)
        {
            await Task.Delay(100);
            return new ConnectionStatusRequestResult
            {
                StatusCode = 0,
                currentStatus = UserConnectionStatus.None,
                previousStatus = UserConnectionStatus.Requested
            };
        }

        /// <summary>
        /// Returns previousStatus Accepted and currentStatus Requested, with StatusCode 0.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> AcceptFollow(string userId, string requestedUserId)
        {
            await Task.Delay(600);
            return new ConnectionStatusRequestResult
            {
                StatusCode = 0,
                currentStatus = UserConnectionStatus.Requested,
                previousStatus = UserConnectionStatus.Accepted
            };
        }

        /// <summary>
        /// Returns Accepted for both previousStatus and currentStatus, with StatusCode 0.
        /// </summary>
        public async Task<ConnectionStatusRequestResult> DeclineFollow(string userId, string requestedUserId)
        {
            await Task.Delay(600);
            return new ConnectionStatusRequestResult
            {
                StatusCode = 0,
                currentStatus = UserConnectionStatus.Accepted,
                previousStatus = UserConnectionStatus.Accepted
            };
        }

        /// <summary>
        /// Like Search, Block and UnBlock throw NotSupportedException directly instead of returning
        /// a faulted Task.
        /// </summary>
        public Task<ConnectionStatusRequestResult> Block(string userId, string requestedUserId)
        {
            throw new NotSupportedException();
        }

        public Task<ConnectionStatusRequestResult> UnBlock(string userId, string requestedUserId)
        {
            throw new NotSupportedException();
        }
    }
}
