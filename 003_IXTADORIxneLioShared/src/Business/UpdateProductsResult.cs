using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Levels and products of the application settings, with the user's inventory and wallet.
    /// </summary>
    public class UpdateProductsResult : ServiceResult
    {
        public List<Level> Levels { get; set; }

        public List<LocalizedProduct> Products { get; set; }

        public List<Inventory> UserInventory { get; set; }

        public List<Wallet> UserWallet { get; set; }
    }
}
