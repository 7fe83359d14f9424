/*
 * Contract for asynchronously fetching a user's rating history by user id.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business
{
	public interface IRatingService
	{
		Task<RatingResult> GetRatingHistory(string userId);
	}
}
