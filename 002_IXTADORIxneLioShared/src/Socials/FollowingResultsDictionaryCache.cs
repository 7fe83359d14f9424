/*
 * Caches following lists per user and, beyond the base fan-out, edits the acting user's own cached
 * list. A follow request adds the connection as pending, an unfollow removes it, and a block
 * removes the user from every group in that list. Each override changes the acting user's entry
 * under the lock first and only then calls the base method. The base method takes the lock again
 * and updates every cached list, including the one just edited.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Socials
{
	public class FollowingResultsDictionaryCache : UserConnectionsResultCacheDictionaryBase
	{
		public FollowingResultsDictionaryCache(ISocialsService service) : base(service) { }

		public override void RequestFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent, UserConnectionResult userConnection)
		{
			// Runs before the base fan-out, so the base update then sees the acting user's list
			// with the new connection already in it.
			RequestFollowMyUpdate (userId, requestedUserId, statusPrevious, statusCurrent, userConnection);
			base.RequestFollowUpdate (userId, requestedUserId, statusPrevious, statusCurrent, userConnection);
		}

		public override void UnFollowUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent)
		{
			lock (locker) {
				if (results.ContainsKey (userId)) {
					results [userId].RemoveUserConnection (requestedUserId);
				}
			}

			base.UnFollowUpdate (userId, requestedUserId, statusPrevious, statusCurrent);
		}

		public override async Task<DictionaryUserConnectionsResult> GetDataFromService (string userId, string onBehalfOfUserId)
		{
			return await service.GetFollowing (userId, onBehalfOfUserId);
		}

		public override void Block(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				if (results.ContainsKey (userId)) {
					results [userId].RemoveFromAll (requestedUserId);
				}
			}

			base.Block (userId, requestedUserId, previousStatus, currentStatus);
		}

		private void RequestFollowMyUpdate(string userId, string requestedUserId, UserConnectionStatus statusPrevious, UserConnectionStatus statusCurrent, UserConnectionResult userConnection)
		{
			lock (locker) {
				// Only a pending or active result adds anything; any other status leaves the
				// acting user's list untouched.
				if (statusCurrent == UserConnectionStatus.Pending || statusCurrent == UserConnectionStatus.Active) {
					if (results.ContainsKey (userId)) {
						// Without a connection object the entry can't be patched, so it is dropped
						// and the next GetData for this user fetches it again.
						if (userConnection == null) {
							results.Remove (userId);
						} else {
							// Stored as pending whatever statusCurrent says, so an Active result
							// still enters the list as Pending; this also changes the caller's
							// object.
							userConnection.Status = UserConnectionStatus.Pending;
							results [userId].AddUserConnection (userConnection);
						}
					}
				}
			}
		}
	}
}
