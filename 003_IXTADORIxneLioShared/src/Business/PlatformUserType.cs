namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Platform ids as PMConstants.PlatformId numbers them.
    /// </summary>
    public enum PlatformUserType
    {
        Google = 1,
        Apple = 2
    }
}
