/*
 * Fetches a news feed wrapped in a Twitter result, and that feed's profile, both asynchronously.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface INewsFeedServices
    {
        Task<TwitterResult<NewsFeed>> GetNewsFeedAsync();
        Task<TwitterProfileResult> GetNewsFeedProfileAsync();
    }
}
