namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    /// <summary>
    /// Service status numbers compared with ServiceResult.StatusCode.
    /// </summary>
    public static class StatusCode
    {
        /// <summary>
        /// A point transaction the server refuses for this user (403 UserUowId).
        /// </summary>
        public const int PermissionDenied = 16;
    }
}
