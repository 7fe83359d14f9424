/*
 * Starts a password reset for the account found by an email address, and reports the outcome as a
 * ResetUserPasswordResult.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public interface IResetUserPasswordService
    {
        Task<ResetUserPasswordResult> ResetPasswordAsync(string email);
    }
}
