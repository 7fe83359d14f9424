/*
 * Fetches the user's live challenge qualification asynchronously.
 */
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public interface ILiveChallengeQualificationService
    {
        Task<UserLiveChallengeQualify> GetLiveChallengeQualify();
    }
}
