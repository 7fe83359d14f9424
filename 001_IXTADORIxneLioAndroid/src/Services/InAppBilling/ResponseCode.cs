namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    /// <summary>
    /// Response codes of the store's billing service.
    /// </summary>
    public enum ResponseCode
    {
        UserCanceled = 1,
        ServiceUnavailable = 2,
        BillingUnavailable = 3,
        ItemUnavailable = 4,
        DeveloperError = 5,
        Error = 6,
        ItemAlreadyOwned = 7,
        ItemNotOwned = 8
    }
}
