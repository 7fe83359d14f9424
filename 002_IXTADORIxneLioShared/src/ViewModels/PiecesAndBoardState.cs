/*
 * Owned 0, CanBuy 1, TooExpensive 2. Host, Guest and None are aliases of these in that order.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public enum PiecesAndBoardState
    {
        Owned,

        CanBuy,

        TooExpensive,

        Host = Owned,

        Guest = CanBuy,

        None = TooExpensive,
    }
}
