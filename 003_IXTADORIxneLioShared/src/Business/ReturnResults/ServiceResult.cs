namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// Base of every service result. StatusCode is 0 on success; the other numbers are set by
    /// Business2.BaseService from the HTTP response.
    /// </summary>
    public class ServiceResult
    {
        public const int OK = 0;

        public int StatusCode { get; set; }

        public static class ResultStatus
        {
            public const int Success = 0;
        }

        public static class ErrorCodes
        {
            public const int ServerError = 6;
        }
    }
}
