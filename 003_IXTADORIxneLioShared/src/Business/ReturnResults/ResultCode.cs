/*
 * The success status code, 0, as in ServiceResult.OK and ResultStatusCode.Ok.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public static class ResultCode
    {
        public const int Ok = 0;
    }
}
