/*
 * Defines the social graph operations, all async. They search users and fetch followers, following
 * and suggestions, then request, accept, decline, undo, block or unblock follow relations.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Socials
{
    using System.Threading.Tasks;

    using IXTADOR.IxneLio.Shared.Business;

    public interface ISocialsService
    {
        Task<UserConnectionsResult> Search(string searchText);

        /// <summary>
        /// The onBehalfOfUserId parameter defaults to null here and in GetFollowing, so callers may
        /// omit it.
        /// </summary>
        Task<DictionaryUserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId = null);
        Task<DictionaryUserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null);
        Task<DictionaryUserConnectionsResult> GetSuggestions();

        /// <summary>
        /// The only follow action that also takes the target's UserConnectionResult; the other
        /// actions take just the requested user id.
        /// </summary>
        Task<ConnectionStatusRequestResult> RequestFollow(string requestedUserId, UserConnectionResult userConnection);

        Task<ConnectionStatusRequestResult> Unfollow(string requestedUserId);

        Task<ConnectionStatusRequestResult> AcceptFollow(string requestedUserId);

        Task<ConnectionStatusRequestResult> DeclineFollow(string requestedUserId);

        Task<ConnectionStatusRequestResult> Block(string requestedUserId);

        Task<ConnectionStatusRequestResult> UnBlock(string requestedUserId);
    }
}
