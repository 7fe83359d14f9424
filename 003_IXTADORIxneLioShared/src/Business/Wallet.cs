/*
 * The amount held of one product, keyed by its product id.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public class Wallet
    {
        public string ProductId { get; set; }

        public int Amount { get; set; }
    }
}
