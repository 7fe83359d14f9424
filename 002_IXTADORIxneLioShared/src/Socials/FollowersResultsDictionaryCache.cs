/*
 * Caches follower lists per user, fetched through the socials service. On a block it first removes
 * the blocked user from the blocker's own cached list, then lets the base class pass the block to
 * every cached list.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Socials
{
	public class FollowersResultsDictionaryCache : UserConnectionsResultCacheDictionaryBase
	{ 
		public FollowersResultsDictionaryCache(ISocialsService service) : base(service) { }

		public override async Task<DictionaryUserConnectionsResult> GetDataFromService (string userId, string onBehalfOfUserId)
		{
			return await service.GetFollowers (userId, onBehalfOfUserId);
		}

		public override void Block(string userId, string requestedUserId, UserConnectionStatus previousStatus, UserConnectionStatus currentStatus)
		{
			lock (locker) {
				// Only an already cached list is edited; an uncached user is fetched fresh later.
				if (results.ContainsKey (userId)) {
					results [userId].RemoveFromAll (requestedUserId);
				}
			}
			
			base.Block (userId, requestedUserId, previousStatus, currentStatus);
		}
	}
}
