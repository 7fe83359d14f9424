/*
 * Keeps a user's follow graph as three read-only dictionaries keyed by user Id: connections,
 * suggestions and pending approvals. They are built once from a UserConnectionsResult and then
 * patched as follow, accept, decline, block and remove events arrive. Status changes are written
 * onto the entry objects in whichever dictionaries hold that Id. Moving or removing an entry
 * instead builds a fresh dictionary and reassigns the property, so anyone holding an old
 * dictionary keeps its previous membership. The event methods expect all three dictionaries to be
 * non-null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Socials
{
    public class DictionaryUserConnectionsResult : IDictionaryUserResult
    {
        public int StatusCode { get; protected set; }
        public ReadOnlyDictionary<string, UserConnectionResult> PendingApproval { get; protected set; }
        public ReadOnlyDictionary<string, UserConnectionResult> UserSuggestions { get; protected set; }
        public ReadOnlyDictionary<string, UserConnectionResult> UserConnections { get; protected set; }

        /// <summary>
        /// Each list is keyed by entry Id. A duplicate Id within one list makes ToDictionary throw,
        /// and a null list leaves its property null.
        /// </summary>
        public DictionaryUserConnectionsResult(UserConnectionsResult result)
        {
            if (result.UserConnections != null)
            {
                UserConnections = new ReadOnlyDictionary<string, UserConnectionResult>(result.UserConnections.ToDictionary(s => s.Id, connection => connection));
            }

            if (result.UserSuggestions != null)
            {
                UserSuggestions = new ReadOnlyDictionary<string, UserConnectionResult>(result.UserSuggestions.ToDictionary(s => s.Id, connection => connection));
            }

            if (result.PendingApproval != null)
            {
                PendingApproval = new ReadOnlyDictionary<string, UserConnectionResult>(result.PendingApproval.ToDictionary(s => s.Id, connection => connection));
            }

            StatusCode = result.StatusCode;
        }

        /// <summary>
        /// Status is set before the suggestion is dropped, so an entry kept in connections or
        /// pending approval carries the new status. The suggestions entry is removed whatever the
        /// new status is.
        /// </summary>
        public void RequestFollowUpdate(string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent)
        {
            UpdateAllStatus(statusCurrent, requestedUserId);

            if (UserSuggestions.ContainsKey(requestedUserId))
            {
                var userConnectionResult = UserSuggestions[requestedUserId];
                UserSuggestions = TryRemoveItem(userConnectionResult, UserSuggestions);
            }
        }

        public void UnfollowUpdate(string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent)
        {
            UpdateAllStatus(statusCurrent, requestedUserId);
        }

        public void AcceptedFollow(string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent)
        {
            // The other side of the follow is recorded in ReciprocatedStatus, and then the pending
            // entry object itself is moved into connections.
            UpdateAllReciprocatedStatus(statusCurrent, requestedUserId);

            if (PendingApproval.ContainsKey(requestedUserId))
            {
                var userConnectionResult = PendingApproval[requestedUserId];
                PendingApproval = TryRemoveItem(userConnectionResult, PendingApproval);
                // If the Id is already a connection, TryAddItem keeps the existing entry and the
                // pending one is simply dropped.
                UserConnections = TryAddItem(userConnectionResult, UserConnections);
            }
        }

        public void DeclineFollow(string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus statusCurrent)
        {
            UpdateAllReciprocatedStatus(statusCurrent, requestedUserId);

            // Unlike acceptance, the declined entry is only dropped from pending and is not added
            // anywhere.
            if (PendingApproval.ContainsKey(requestedUserId))
            {
                var userConnectionResult = PendingApproval[requestedUserId];
                PendingApproval = TryRemoveItem(userConnectionResult, PendingApproval);
            }
        }

        /// <summary>
        /// Copies the pairs, puts the item first and rebuilds the dictionary. When the Id already
        /// exists it returns the same instance untouched. Either way the caller must store the
        /// returned dictionary.
        /// </summary>
        ReadOnlyDictionary<string, UserConnectionResult> TryAddItem(UserConnectionResult item, ReadOnlyDictionary<string, UserConnectionResult> collection)
        {
            if (!collection.ContainsKey(item.Id))
            {
                var list = collection.ToList();
                list.Insert(0, new KeyValuePair<string, UserConnectionResult>(item.Id, item));
                return new ReadOnlyDictionary<string, UserConnectionResult>(list.ToDictionary(i => i.Key, i => i.Value));
            }
            return collection;
        }

        /// <summary>
        /// Returns a new dictionary without item.Id, or the original when the Id is absent. Only
        /// the key is compared, not the entry object.
        /// </summary>
        ReadOnlyDictionary<string, UserConnectionResult> TryRemoveItem(UserConnectionResult item, ReadOnlyDictionary<string, UserConnectionResult> collection)
        {
            if (collection.ContainsKey(item.Id))
            {
                var dictionary = collection.ToDictionary(k => k.Key, k => k.Value);
                dictionary.Remove(item.Id);
                return new ReadOnlyDictionary<string, UserConnectionResult>(dictionary);
            }
            return collection;
        }

        public void Block(string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
        {
            // Order matters here. The reciprocated side takes the reported status, and the user's
            // own status is then forced to Blocked regardless of currentStatus.
            UpdateAllReciprocatedStatus(currentStatus, requestedUserId);
            UpdateAllStatus(UserConnectionStatus.Blocked, requestedUserId);
        }

        public void UnBlock(string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
        {
            // Unblocking only updates the reciprocated side. The Blocked own status set by Block
            // stays until another event overwrites it.
            UpdateAllReciprocatedStatus(currentStatus, requestedUserId);
        }

        public void AddUserConnection(UserConnectionResult userConnection)
        {
            // update collections
            UserConnections = TryAddItem(userConnection, UserConnections);
        }

        /// <summary>
        /// Writes through the indexer onto the stored objects, so any holder of the same entry
        /// object sees the change. Ids that are present in no dictionary are ignored.
        /// </summary>
        void UpdateAllStatus(UserConnectionStatus status, string userId)
        {
            if (UserConnections.ContainsKey(userId))
            {
                UserConnections[userId].Status = status;
            }

            if (UserSuggestions.ContainsKey(userId))
            {
                UserSuggestions[userId].Status = status;
            }

            if (PendingApproval.ContainsKey(userId))
            {
                PendingApproval[userId].Status = status;
            }
        }

        void UpdateAllReciprocatedStatus(UserConnectionStatus status, string userId)
        {
            if (UserConnections.ContainsKey(userId))
            {
                UserConnections[userId].ReciprocatedStatus = status;
            }

            if (UserSuggestions.ContainsKey(userId))
            {
                UserSuggestions[userId].ReciprocatedStatus = status;
            }

            if (PendingApproval.ContainsKey(userId))
            {
                PendingApproval[userId].ReciprocatedStatus = status;
            }
        }

        /// <summary>
        /// Only connections are touched; suggestions and pending approvals keep any entry with this
        /// Id.
        /// </summary>
        public void RemoveUserConnection(string requestedUserId)
        {
            if (UserConnections.ContainsKey(requestedUserId))
            {
                var userConnectionResult = UserConnections[requestedUserId];
                UserConnections = TryRemoveItem(userConnectionResult, UserConnections);
            }
        }

        /// <summary>
        /// Each dictionary is rebuilt only if it holds the Id, so a call for an unknown Id changes
        /// nothing.
        /// </summary>
        public void RemoveFromAll(string requestedUserId)
        {
            if (UserConnections.ContainsKey(requestedUserId))
            {
                var userConnectionResult = UserConnections[requestedUserId];
                UserConnections = TryRemoveItem(userConnectionResult, UserConnections);
            }

            if (PendingApproval.ContainsKey(requestedUserId))
            {
                var userConnectionResult = PendingApproval[requestedUserId];
                PendingApproval = TryRemoveItem(userConnectionResult, PendingApproval);
            }

            if (UserSuggestions.ContainsKey(requestedUserId))
            {
                var userConnectionResult = UserSuggestions[requestedUserId];
                UserSuggestions = TryRemoveItem(userConnectionResult, UserSuggestions);
            }
        }
    }
}
