/*
 * Keeps one fetched connections result per user id in a dictionary guarded by a single lock. Each
 * social event (follow request, unfollow, accept, decline, block, unblock) is fanned out to every
 * cached result, so all lists agree on the other user's status. Subclasses supply only the service
 * call behind GetData and may patch the acting user's own entry before the fan-out. GetData serves
 * a cached result only when its StatusCode is 0.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Socials
{
	public abstract class UserConnectionsResultCacheDictionaryBase : IUserConnectionsResultCacheDictionary
	{
	    /// <summary>
	    /// Keyed by the user id whose connections were fetched; every read and write goes through
	    /// locker.
	    /// </summary>
	    protected readonly Dictionary<string, DictionaryUserConnectionsResult> results = new Dictionary<string, DictionaryUserConnectionsResult> ();

		protected ISocialsService service;

		protected readonly object locker = new object ();

		protected UserConnectionsResultCacheDictionaryBase(ISocialsService service)
		{
			this.service = service;
		}

		public virtual void RequestFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent, UserConnectionResult userConnection)
		{
			lock (locker) {
				// The loop only reads values by key and changes them in place, so the dictionary
				// itself is not modified while it is being enumerated.
				foreach (var key in results.Keys) {
					results [key].RequestFollowUpdate (requestedUserId, statusPrevious, statusCurrent);
				}
			}
		}

		public virtual void UnFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent)
		{
			lock (locker) {
				foreach (var key in results.Keys) {
					results [key].UnfollowUpdate (requestedUserId, statusPrevious, statusCurrent);
				}
			}
		}

		public void AcceptedFollow(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				foreach (var key in results.Keys) {
					results [key].AcceptedFollow (requestedUserId, previousStatus, currentStatus);
				}
			}
		}

		public void DeclineFollow(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				foreach (var key in results.Keys) {
					results [key].DeclineFollow (requestedUserId, previousStatus, currentStatus);
				}
			}
		}

		public virtual void Block(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				foreach (var key in results.Keys) {
					results [key].Block (requestedUserId, previousStatus, currentStatus);
				}
			}
		}

		public void UnBlock(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				foreach (var key in results.Keys) {
					results [key].UnBlock (requestedUserId, previousStatus, currentStatus);
				}
			}
		}

		public void Clear()
		{
			lock (locker) {
				results.Clear ();
			}
		}

		public async Task<DictionaryUserConnectionsResult> GetData(string userId, string onBehalfOfUserId)
		{
			lock (locker) {
				// An entry with a nonzero StatusCode counts as a failed fetch and is not served
				// from the cache.
				if (results.ContainsKey (userId) && results [userId].StatusCode == 0) {
					return results [userId];
				}
			}

			// The fetch runs outside the lock because a lock can't be held across an await, so two
			// callers may fetch the same id at the same time.
			var result = await GetDataFromService (userId, onBehalfOfUserId);

			lock (locker) {
				// Rechecked after the fetch: if another caller has already stored a good result,
				// that result wins and this fetch is discarded. Otherwise this result is stored
				// even when its StatusCode is nonzero, so the next call fetches again.
				if (results.ContainsKey (userId) && results [userId].StatusCode == 0) {
					return results [userId];
				}

				results [userId] = result;
				return results [userId];
			}
		}

		public abstract Task<DictionaryUserConnectionsResult> GetDataFromService (string userId, string onBehalfOfUserId);
    }
}
