/*
 * Gets rating history; when no user id is given, null is passed.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IRatingService
    {
        Task<RatingResult> GetRatingHistory(string userId = null);
    }
}
