/*
 * Fetches a Twitter feed and its profile, like the news feed service but with TwitterFeed as the
 * item type.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface ITwitterFeedService
    {
        Task<TwitterResult<TwitterFeed>> GetTwitterFeedAsync();
        Task<TwitterProfileResult> GetTwitterFeedProfileAsync();
    }
}
