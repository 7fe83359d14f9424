/*
 * Currency of a price: real money (0) or crowns (1).
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public enum PriceType
    {
        Money = 0,
        Crown = 1
    }
}
