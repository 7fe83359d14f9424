/*
 * Contract for sharing a single-player match, identified by its id, asynchronously.
 */
using System.Threading.Tasks;
namespace IXTADOR.IxneLio.Shared.Business
{
	public interface IShareService
	{
		Task<ShareGameResult> ShareGame(string singlePlayerMatchId);
	}
}
