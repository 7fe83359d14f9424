/*
 * Presents an internal and an external inventory as one IUserInventory. Commands such as sync, add
 * and clear go to both inventories in that order. Queries such as HasPremiumUpgrade or HasProduct
 * are true when either inventory answers true. The items to synchronize are the two lists joined
 * together. Of the adapter's methods, only AddProduct raises InventoryUpdated, and it does so
 * after both inventories have taken the product.
 */
using IXTADOR.IxneLio.Shared.Business;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserInventoryAdapter : IUserInventory
    {
        private IUserInventory[] inventories;

        public UserInventoryAdapter(IUserInventory internalInventory, IUserInventory externalInventory)
        {
            // The array order fixes the call order: internal first, then external.
            this.inventories = new[]{ internalInventory, externalInventory };
        }

        public void Sync(IXTADOR.IxneLio.Shared.Business.UpdateProductsResult result, System.Collections.Generic.IEnumerable<ProductPurchase> legacyProducts)
        {
            foreach (var inventory in inventories)
            {
                inventory.Sync(result, legacyProducts);
            }
        }

        public void UnregisteredUserSync(System.Collections.Generic.IEnumerable<ProductPurchase> legacyProducts)
        {
            foreach (var inventory in inventories)
            {
                inventory.UnregisteredUserSync(legacyProducts);
            }
        }

        public bool HasPremiumUpgrade()
        {
            // Any stops at the first true, so the external inventory is asked only when the
            // internal one answers false.
            return inventories.Any(userInventory => userInventory.HasPremiumUpgrade());
        }

        public bool HasExtraLevels()
        {
            return inventories.Any(userInventory => userInventory.HasExtraLevels());
        }

        public bool HasMagnometer()
        {
            return inventories.Any(userInventory => userInventory.HasMagnometer());
        }

        public bool HasAdFreeVersion()
        {
            return inventories.Any(userInventory => userInventory.HasAdFreeVersion());
        }

        public void AddProduct(IXTADOR.IxneLio.Shared.Business.LocalizedProduct product)
        {
            foreach (var inventory in inventories)
            {
                // The product goes to both inventories; the adapter does not choose one by
                // category.
                inventory.AddProduct(product);
            }

            // Raised once per add, with the adapter as sender, and only when a handler is
            // attached.
            if (InventoryUpdated != null) InventoryUpdated(this, new EventArgs());
        }

        public bool HasProduct(IXTADOR.IxneLio.Shared.Business.LocalizedProduct product)
        {
            return inventories.Any(userInventory => userInventory.HasProduct(product));
        }

        public event EventHandler<EventArgs> InventoryUpdated;

        public IEnumerable<Inventory> GetItemsToSynchronize()
        {
            var list = new List<Inventory>();

            foreach (var inventory in inventories)
            {
                // Items are appended without comparison, so an entry present in both inventories
                // appears twice.
                list.AddRange(inventory.GetItemsToSynchronize());
            }

            return list;
        }

        public void Clear()
        {
            foreach (var inventory in inventories)
            {
                inventory.Clear();
            }
        }
    }
}
