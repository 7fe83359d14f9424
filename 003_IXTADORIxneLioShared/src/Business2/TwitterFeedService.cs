/*
 * Fetches the Twitter feed and its profile image by GET from 'twitterfeed' and
 * 'twitterfeed/profileimage', with the base class mapping each HTTP outcome to a status code on
 * the result.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Service;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class TwitterFeedService : BaseService, ITwitterFeedService
	{
		public async Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync()
		{
			return await this.Get<TwitterResult<TwitterFeed>>(this.CreateUrl("twitterfeed"));
		}

		public async Task<TwitterProfileResult> GetTwitterFeedProfileAsync()
		{
			var profileResult = new TwitterProfileResult();

			return await this.Get<TwitterProfileResult>(this.CreateUrl("twitterfeed/profileimage"));
		}
	}
}
