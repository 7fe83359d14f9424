/*
 * Fetches a Twitter feed and the feed's profile through two separate asynchronous calls, each
 * wrapped in a result type rather than returned raw.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public interface ITwitterFeedService
    {
        Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync();

        Task<TwitterProfileResult> GetTwitterFeedProfileAsync();
    }
}
