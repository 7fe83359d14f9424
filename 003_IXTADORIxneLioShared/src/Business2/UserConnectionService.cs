/*
 * Manages follow relationships between users. Search and suggestions use GET, while the follower
 * and following lists post a UserId body. Every status change goes through
 * RequestConnectionStatus, which posts a ConnectionStatusRequest to
 * 'userconnections/statuschangerequest' from a new service instance. The public change methods
 * differ only in argument order, the requested status and the IsResponse flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class UserConnectionService : BaseService, IUserConnectionService
	{
		public async Task<UserConnectionsResult> Search(string searchText)
		{
			var urlParams = new Dictionary<string, object>();

			// Blank or null search text returns an empty result object without contacting the
			// server.
			if (string.IsNullOrWhiteSpace(searchText)) {
				return new UserConnectionsResult();
			}

			urlParams.Add("searchText", searchText);

			return await this.Get<UserConnectionsResult>(this.CreateUrl("userconnections/find", urlParams));
		}

		public async Task<UserConnectionsResult> GetFollowers(string userId = null)
		{
			// A null userId is still sent, as a UserId property with a null value in the JSON
			// body.
			var request = new { UserId = userId };
			return await this.Post<UserConnectionsResult>(this.CreateUrl("userconnections/followers"), this.PrepareContent(request));
		}

		public async Task<UserConnectionsResult> GetFollowing(string userId = null)
		{
			var request = new { UserId = userId };
			return await this.Post<UserConnectionsResult>(this.CreateUrl("userconnections/following"), this.PrepareContent(request));
		}

		public async Task<UserConnectionsResult> GetSuggestions()
		{
			return await this.Get<UserConnectionsResult>(this.CreateUrl("userconnections/suggestions"));
		}

		public async Task<ConnectionStatusRequestResult> RequestFollow(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(userId, requestedUserId, UserConnectionStatus.Followed, this.AppInfo);
		}

		public async Task<ConnectionStatusRequestResult> Unfollow(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(userId, requestedUserId, UserConnectionStatus.Unfollowed, this.AppInfo);
		}

		/// <summary>
		/// Being static, it builds its own UserConnectionService to reach the instance Post and URL
		/// helpers; all instances share one HttpClient, so the same headers go out.
		/// </summary>
		private static async Task<ConnectionStatusRequestResult> RequestConnectionStatus(
			string userId,
			string requestedUserId,
			UserConnectionStatus requestedStatus,
			IApplicationInformation information,
			bool isResponse = false)
		{
			var request = new ConnectionStatusRequest() {
				LiveEventVersion = "1.5.0",
				UserId = userId,
				RequestedUserId = requestedUserId,
				RequestedStatus = requestedStatus,
				IsResponse = isResponse
			};

			var service = new UserConnectionService();

			return await service.Post<ConnectionStatusRequestResult>(
				service.CreateUrl("userconnections/statuschangerequest"),
				service.PrepareContent(request));
		}

		/// <summary>
		/// Accepting or declining answers an incoming request, so the ids are swapped:
		/// requestedUserId goes out as UserId, and IsResponse is true.
		/// </summary>
		public async Task<ConnectionStatusRequestResult> AcceptFollow(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Followed, this.AppInfo, true);
		}

		public async Task<ConnectionStatusRequestResult> DeclineFollow(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Unfollowed, this.AppInfo, true);
		}

		/// <summary>
		/// Block and UnBlock also swap the ids but keep IsResponse false; UnBlock requests the
		/// Unfollowed status.
		/// </summary>
		public async Task<ConnectionStatusRequestResult> Block(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Blocked, this.AppInfo);
		}

		public async Task<ConnectionStatusRequestResult> UnBlock(string userId, string requestedUserId)
		{
			return await RequestConnectionStatus(requestedUserId, userId, UserConnectionStatus.Unfollowed, this.AppInfo);
		}
	}
}
