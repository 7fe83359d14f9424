/*
 * The success status code, 0, the same value as ServiceResult.OK.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public static class ResultStatusCode
    {
        public const int Ok = 0;
    }
}
