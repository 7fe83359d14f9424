/*
 * Contract for asynchronously fetching two feeds, a Twitter feed and a news feed, each with a
 * matching profile call; both feed results use the generic TwitterResult wrapper.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Services.Feed
{
    public interface IFeedProvider
    {
        Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync();
        Task<TwitterProfileResult> GetTwitterFeedProfileAsync();
        Task<TwitterResult<NewsFeed>> GetNewsFeedAsync();
        Task<TwitterProfileResult> GetNewsFeedProfileAsync();
    }
}
