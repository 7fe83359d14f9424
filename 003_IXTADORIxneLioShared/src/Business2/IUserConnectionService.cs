/*
 * Searches users, lists followers, following and suggestions, and changes the follow state between
 * two users.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IUserConnectionService
    {
        Task<UserConnectionsResult> Search(string searchText);
        /// <summary>
        /// The follower and following lists take an optional user id to act on behalf of, which is
        /// null when omitted.
        /// </summary>
        Task<UserConnectionsResult> GetFollowers(string onBehalfOfUserId = null);
        Task<UserConnectionsResult> GetFollowing(string onBehalfOfUserId = null);
        Task<UserConnectionsResult> GetSuggestions();
        /// <summary>
        /// Each state change takes the acting user's id and the other user's id, and returns a
        /// connection status result.
        /// </summary>
        Task<ConnectionStatusRequestResult> RequestFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> Unfollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> AcceptFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> DeclineFollow(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> Block(string userId, string requestedUserId);
        Task<ConnectionStatusRequestResult> UnBlock(string userId, string requestedUserId);
    }
}
