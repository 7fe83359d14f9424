/*
 * Adapts the Business2 user connection service to ISocialsService. The follower, following and
 * suggestion lists are wrapped in DictionaryUserConnectionsResult, while Search is passed through
 * unwrapped. Every status request sends the signed-in user's id as the first argument and the
 * other user's id as the second, so those calls need a signed-in user.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Socials
{
    /// <summary>
    /// The social backend: connection lists come keyed by user id, and status requests are sent
    /// for the signed-in user.
    /// </summary>
    public class SocialsService : ISocialsService
    {
        /// <summary>
        /// Every call is delegated to this service, and this class adds only the wrapping and the
        /// signed-in user's id.
        /// </summary>
        private readonly Business2.IUserConnectionService userConnectionService;
        /// <summary>
        /// Only User.Id is read from the context, when a status request is made.
        /// </summary>
        private readonly IAuthenticationContext authenticationContext;

        public SocialsService(Business2.IUserConnectionService userConnectionService, IAuthenticationContext authenticationContext)
        {
            this.userConnectionService = userConnectionService;
            this.authenticationContext = authenticationContext;
        }

        public Task<UserConnectionsResult> Search(string searchText)
        {
            // Returns the service's result unchanged, so searching does not depend on who is
            // signed in.
            return userConnectionService.Search(searchText);
        }

        public async Task<DictionaryUserConnectionsResult> GetFollowers(string userId, string onBehalfOfUserId = null)
        {
            // The service's list is wrapped in DictionaryUserConnectionsResult so callers can find
            // connections by user id.
            return new DictionaryUserConnectionsResult(await userConnectionService.GetFollowers(userId));
        }

        public async Task<DictionaryUserConnectionsResult> GetFollowing(string userId, string onBehalfOfUserId = null)
        {
            return new DictionaryUserConnectionsResult(await userConnectionService.GetFollowing(userId));
        }

        public async Task<DictionaryUserConnectionsResult> GetSuggestions()
        {
            // Suggestions are requested without any user id.
            return new DictionaryUserConnectionsResult(await userConnectionService.GetSuggestions());
        }

        public Task<ConnectionStatusRequestResult> RequestFollow(string requestedUserId, UserConnectionResult userConnection)
        {
            // If no user is signed in, reading User.Id throws before any request is sent.
            return userConnectionService.RequestFollow(authenticationContext.User.Id, requestedUserId);
        }

        public Task<ConnectionStatusRequestResult> Unfollow(string requestedUserId)
        {
            // Example: when user A unfollows user B, the service receives Unfollow("A", "B").
            return userConnectionService.Unfollow(authenticationContext.User.Id, requestedUserId);
        }

        public Task<ConnectionStatusRequestResult> AcceptFollow(string requestedUserId)
        {
            // The signed-in user accepts the request that came from requestedUserId.
            return userConnectionService.AcceptFollow(authenticationContext.User.Id, requestedUserId);
        }

        public Task<ConnectionStatusRequestResult> DeclineFollow(string requestedUserId)
        {
            return userConnectionService.DeclineFollow(authenticationContext.User.Id, requestedUserId);
        }

        public Task<ConnectionStatusRequestResult> Block(string requestedUserId)
        {
            // As with the other status calls, the signed-in user is the one blocking and
            // requestedUserId is the user being blocked.
            return userConnectionService.Block(authenticationContext.User.Id, requestedUserId);
        }

        public Task<ConnectionStatusRequestResult> UnBlock(string requestedUserId)
        {
            return userConnectionService.UnBlock(authenticationContext.User.Id, requestedUserId);
        }
    }
}
