/*
 * Asynchronous contract returning a news feed as TwitterResult<NewsFeed> and its profile as
 * TwitterProfileResult.
 */
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    public interface INewsFeedServices
    {
        Task<TwitterResult<NewsFeed>> GetNewsFeedAsync();
        Task<TwitterProfileResult> GetNewsFeedProfileAsync();
    }
}
