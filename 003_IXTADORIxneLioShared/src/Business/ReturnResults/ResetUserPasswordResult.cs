/*
 * A password reset answer carrying only its status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class ResetUserPasswordResult : ServiceResult
    {
    }
}
