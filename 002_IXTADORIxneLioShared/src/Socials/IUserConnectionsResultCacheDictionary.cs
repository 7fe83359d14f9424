/*
 * Caches DictionaryUserConnectionsResult per user. GetData reads asynchronously by user id and
 * on-behalf-of id. The other methods patch the cache after each follow action, and Clear empties
 * it.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Socials
{
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IUserConnectionsResultCacheDictionary
    {
        /// <summary>
        /// Each patch method takes the acting user id, the requested user id, and the status before
        /// and after the action. RequestFollowUpdate alone also carries the UserConnectionResult.
        /// </summary>
        void RequestFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent, UserConnectionResult userConnection);

        void UnFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent);

        /// <summary>
        /// Takes the same pair of ids as ISocialsService.GetFollowers and GetFollowing.
        /// </summary>
        Task<DictionaryUserConnectionsResult> GetData(string userId, string onBehalfOfUserId);

        void AcceptedFollow(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus);

        void DeclineFollow(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus);

        void Block(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus);

        void UnBlock(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus);

        void Clear();
    }
}
