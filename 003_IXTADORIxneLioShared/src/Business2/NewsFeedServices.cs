/*
 * Fetches the news feed and its profile image by GET from 'newsfeed' and 'newsfeed/profileimage',
 * deserializing into the Twitter result types with status set by the base class.
 */
using System;
using System.Threading.Tasks;

using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model; 
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class NewsFeedServices : BaseService, INewsFeedServices
	{
		public async Task<TwitterResult<NewsFeed>> GetNewsFeedAsync()
		{
			return await this.Get<TwitterResult<NewsFeed>>(this.CreateUrl("newsfeed"));
		}

		public async Task<TwitterProfileResult> GetNewsFeedProfileAsync()
		{
			return await this.Get<TwitterProfileResult>(this.CreateUrl("newsfeed/profileimage"));
		}
	}
}
