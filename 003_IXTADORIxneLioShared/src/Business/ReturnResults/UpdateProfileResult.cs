/*
 * A profile update answer carrying only its status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class UpdateProfileResult : ServiceResult
    {
    }
}
