/*
 * Holds a status code and three read-only dictionaries of UserConnectionResult, keyed by string:
 * pending approval, suggestions and connections.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Collections.ObjectModel;

namespace IXTADOR.IxneLio.Shared.Socials
{
    using System.Collections.ObjectModel;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IDictionaryUserResult
    {
        int StatusCode { get; }

        ReadOnlyDictionary<string, UserConnectionResult> PendingApproval { get; }

        ReadOnlyDictionary<string, UserConnectionResult> UserSuggestions { get; }

        ReadOnlyDictionary<string, UserConnectionResult> UserConnections { get; }

        /// <summary>
        /// Both update methods receive the previous and current UserConnectionStatus, so an
        /// implementation can move an entry between the dictionaries.
        /// </summary>
        void RequestFollowUpdate(string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent);

        void UnfollowUpdate(string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent);
    }
}
