/*
 * Keeps the user's internal-category product inventory, stored by UserInventoryBase under its own
 * key. Sync merges only the server's UpdateProductsResult into the local list and ignores legacy
 * purchases. Items created locally through CreateInventoryItem start unsynced, and
 * GetItemsToSynchronize reports every entry still marked unsynced.
 */
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserInternalInventory : UserInventoryBase
    {
        private readonly string platformUserId;

        public UserInternalInventory(IDataStorage storage, IProductStore productStore, Platforms platform, IAuthenticationContext authenticationContext)
            : base(storage, productStore, platform, authenticationContext, "userInternalInvetoryKey", ProductCategory.Internal)
        {
        }

        /// <summary>
        /// legacyProducts is unused here; only the server result is merged.
        /// </summary>
        public override void Sync(UpdateProductsResult result, IEnumerable<ProductPurchase> legacyProducts)
        {
            UpdateInventory(result);
        }

        public override void UnregisteredUserSync(IEnumerable<ProductPurchase> legacyProducts)
        {}

        /// <summary>
        /// New local items are marked unsynced. With no signed-in user, UserId is an empty string.
        /// </summary>
        public override Inventory CreateInventoryItem(LocalizedProduct product)
        {
            return new Inventory()
            {
                ProductId = product.Id,
                UserId = authenticationContext.User != null ? authenticationContext.User.Id : "",
                PlatformUserId = platformUserId,
                Synced = false
            };
        }

        public override IEnumerable<Inventory> GetItemsToSynchronize()
        {
            // This is a lazy query. It runs when enumerated, against the list object held at the
            // time of the call.
            return userInventory.Where(i => !i.Synced);
        }

        private void UpdateInventory(UpdateProductsResult updateResult)
        {
            // Any non-zero status code leaves the inventory untouched and raises no update event.
            if (updateResult.StatusCode != 0) return;

            // Server entries become local Inventory items marked as synced. A null UserInventory
            // becomes an empty sequence, which still goes through the base merge and raises
            // InventoryUpdated.
            var inventory = updateResult.UserInventory != null ?
                updateResult.UserInventory
                            .ToList()
                            .Select(inv =>
                                new Inventory
                                {
                                    ProductId = inv.ProductId,
                                    UserId = authenticationContext.User != null ? authenticationContext.User.Id : "",
                                    PlatformUserId = platformUserId,
                                    Synced = true
                                }) :
                Enumerable.Empty<Inventory>();

            UpdateInventory(inventory);
        }

        /// <summary>
        /// Overrides the base Clear with no action, so calling Clear leaves the internal inventory
        /// unchanged.
        /// </summary>
        public override void Clear()
        {
        }
    }
}
