/*
 * Tracks the user's owned products. It syncs from an UpdateProductsResult or, for unregistered
 * users, from legacy purchases only. It answers ownership checks, yields the Inventory items still
 * to sync, and raises InventoryUpdated.
 */
using IXTADOR.IxneLio.Shared.Business;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    using System;
    using System.Collections.Generic;

    using IXTADOR.IxneLio.Shared.Business;

    public interface IUserInventory
    {
        /// <summary>
        /// Takes the server result together with the legacy purchases, the same pair given to
        /// IExternalPurchasingService.UpdateProducts.
        /// </summary>
        void Sync(UpdateProductsResult result, IEnumerable<ProductPurchase> legacyProducts);

        void UnregisteredUserSync(IEnumerable<ProductPurchase> legacyProducts);

        bool HasPremiumUpgrade();

        bool HasExtraLevels();

        bool HasMagnometer();

        bool HasAdFreeVersion();

        void AddProduct(LocalizedProduct product);

        bool HasProduct(LocalizedProduct product);

        /// <summary>
        /// The returned items are the shape IExternalPurchasingService.UpdateProducts takes as
        /// inventoryToSync.
        /// </summary>
        IEnumerable<Inventory> GetItemsToSynchronize();

        void Clear();

        event EventHandler<EventArgs> InventoryUpdated;
    }
}
