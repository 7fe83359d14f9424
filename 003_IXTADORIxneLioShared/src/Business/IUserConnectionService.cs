/*
 * Manages follow relationships between users. It covers searching, listing followers, following
 * and suggestions, and changing status by requesting, accepting or declining a follow,
 * unfollowing, blocking and unblocking.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public interface IUserConnectionService
    {
        Task<UserConnectionsResult> Search(string userId, string searchText);
        /// <summary>
        /// onBehalfOfUserId defaults to null, so passing only userId is allowed; the same holds for
        /// GetFollowing.
        /// </summary>
        Task<UserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId = null);
        Task<UserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null);
        Task<UserConnectionsResult> GetSuggestions(string userId);
        /// <summary>
        /// Each status-changing method takes the acting userId and the other user's
        /// requestedUserId, in that order, and returns a ConnectionStatusRequestResult.
        /// </summary>
        Task<ConnectionStatusRequestResult> RequestFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> Unfollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> AcceptFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> DeclineFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> Block(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> UnBlock(string userId, string requestedUserId);
    }
}
