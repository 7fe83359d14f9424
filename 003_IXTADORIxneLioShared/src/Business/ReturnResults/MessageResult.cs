/*
 * A result carrying nothing but its status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class MessageResult : ServiceResult
    {
    }
}
