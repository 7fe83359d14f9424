/*
 * Lists the currency kinds used by the wallet history and wallet store. Default is 0, Energy 1 and
 * Crown 2.
 */
namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public enum CurrencyType
    {
        Default,
        Energy,
        Crown,
    }
}
