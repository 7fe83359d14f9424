/*
 * Shares one single-player match by its id and returns a share result.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IShareService
    {
        Task<ShareGameResult> ShareGame(string singlePlayerMatchId);
    }
}
