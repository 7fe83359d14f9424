/*
 * Starts a password reset for an email address and returns its result asynchronously.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public interface IResetUserPasswordService
    {
        Task<ResetUserPasswordResult> ResetPasswordAsync(string email);
    }
}
