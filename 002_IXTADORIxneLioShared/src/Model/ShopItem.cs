/*
 * Data holder for a shop entry: its name, price, price type and image URL.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
    public class ShopItem
    {
        public string Name { get; set; }

        public PriceType PriceType { get; set; }

        public int Price { get; set; }

        public string ImageUrl { get; set; }
    }
}
