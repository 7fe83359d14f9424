/*
 * Shared core of a user's purchase inventory: a list of Inventory entries loaded from IDataStorage
 * under a per-subclass key and written back after every change. Products enter one at a time
 * through AddProduct or in bulk through UpdateInventory. Both paths expand bundles into their
 * non-consumable child products, save, and then raise InventoryUpdated. Ownership queries resolve
 * a product through IProductStore and check the per-id view from GetInventory, counting a bundle
 * as owned when all its children are present. Subclasses decide how entries are created, synced
 * and reported as pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public abstract class UserInventoryBase : IUserInventory
    {
        protected readonly IDataStorage storage;
        protected readonly IProductStore productStore;
        /// <summary>
        /// This list is replaced by UserInventoryBase's own read and write paths, and each of them
        /// holds locker while doing so.
        /// </summary>
        protected List<Inventory> userInventory;
        protected readonly Platforms Platform;
        protected readonly IAuthenticationContext authenticationContext;
        protected string userInventoryKey;
        /// <summary>
        /// AddProduct accepts only products of this category.
        /// </summary>
        private readonly ProductCategory supportedProducts;

        public event EventHandler<EventArgs> InventoryUpdated;
        private object locker = new object();
            
        
        protected UserInventoryBase(IDataStorage storage, IProductStore productStore, Platforms platform,
            IAuthenticationContext authenticationContext, string userInventoryKey, ProductCategory supportedProducts)
        {
            this.storage = storage;
            this.productStore = productStore;
            this.Platform = platform;
            this.authenticationContext = authenticationContext;
            this.userInventoryKey = userInventoryKey;
            this.supportedProducts = supportedProducts;

            // Starts from the stored list, or from an empty list if nothing is stored under the
            // key.
            userInventory = this.storage.GetStoredObject<List<Inventory>>(userInventoryKey) ?? new List<Inventory>();
        }

        public virtual void Clear()
        {
            UpdateInventory(new List<Inventory>());
        }

        public abstract void Sync(UpdateProductsResult result, IEnumerable<ProductPurchase> legacyProducts);

        public abstract void UnregisteredUserSync(IEnumerable<ProductPurchase> legacyProducts);

        public abstract Inventory CreateInventoryItem(LocalizedProduct product);

        public abstract IEnumerable<Inventory> GetItemsToSynchronize();

        protected IReadOnlyDictionary<string, Inventory> GetInventory()
        {
            lock (locker)
            {
                // Grouping by ProductId collapses duplicate entries to one per id. ToDictionary
                // builds a snapshot, so callers can use the result after the lock is released.
                return userInventory
                    .GroupBy(p => p.ProductId)
                    .ToDictionary(i => i.Key, g => g
                        .OrderBy(e => e.ProductId)
                        .First());
            }
        }

        [Obsolete("Method is deprecated", true)]
        public virtual bool HasPremiumUpgrade()
        {
            return HasProduct(ProductTypes.PremiumUpgrade);
        }

        public virtual bool HasExtraLevels()
        {
            return HasProduct(ProductTypes.Levels);
        }

        public virtual bool HasMagnometer()
        {
            return HasProduct(ProductTypes.Magnometer);
        }

        public virtual bool HasAdFreeVersion()
        {
            return HasProduct(ProductTypes.AdFree);
        }

        public void AddProduct(LocalizedProduct product)
        {
            // A product from another category, or one already owned, is skipped and no event is
            // raised.
            if (product.ProductCategory != supportedProducts || HasProduct(product))
            {
                return;
            }
            lock (locker)
            {
                // Bundle children are appended along with the bundle entry. Any child ids already
                // present are collapsed again by GetInventory, which groups by ProductId.
                userInventory.AddRange(ExtractBundles(new List<Inventory> {CreateInventoryItem(product)}));
                storage.UpdateStoredObject(userInventoryKey, userInventory);

                
            }

            // The event is raised after the lock is released.
            if (InventoryUpdated != null)
            {
                InventoryUpdated(this, new EventArgs());
            }
        }

        public bool HasProduct(ProductTypes type)
        {
            // The first store product of that type decides the result. If the store has none, the
            // result is false.
            var product = productStore.Get().FirstOrDefault(p => p.ProductType == type);

            return HasProduct(product);
        }

        public bool HasProduct(LocalizedProduct product)
        {
            if (product == null)
            {
                return false;
            }
            var inventory = GetInventory();
            // Starts as true only for a bundle, and any child id missing from the inventory clears
            // it. For example, a bundle of A and B with only A owned counts as owned only if the
            // bundle's own id is present.
            var bundleHasChildProducts = product.IsBundle();
            foreach (var productId in product.GetBundledProductIds())
            {
                if (!inventory.ContainsKey(productId))
                {
                    bundleHasChildProducts = false;
                    break;
                }
            }

            return inventory.ContainsKey(product.Id) || bundleHasChildProducts;
        }

        protected void UpdateInventory(IEnumerable<Inventory> inventory)
        {
            lock (locker)
            {
                // Bundles are expanded before merging so that their children count as owned.
                inventory = ExtractBundles(inventory).ToList();
                // Union keeps the existing entries first and adds incoming ones the comparer does
                // not consider equal. It also drops duplicates already in the list.
                userInventory = userInventory.Union(inventory, new UserInventoryComparitor()).ToList();
                storage.UpdateStoredObject(userInventoryKey, userInventory);
            }

            if (InventoryUpdated != null)
            {
                InventoryUpdated(this, new EventArgs());
            }
        }

        private IEnumerable<Inventory> ExtractBundles(IEnumerable<Inventory> inventory)
        {
            var user = new List<Inventory>();
            // The product catalog is fetched once and then searched for each item.
            var products = productStore.Get();
            foreach (var item in inventory)
            {
                user.Add(item);
                var bundleProduct = products
                    .FirstOrDefault(p => p.Id == item.ProductId && p.IsBundle());
                ProductBundleMetaData meta;
                if (bundleProduct != null && bundleProduct.TryGetMetaData(out meta))
                {
                    foreach (var childProductId in meta.IncludedProducts)
                    {
                        var childProduct = products
                            .FirstOrDefault(p => p.Id == childProductId);
                        // A child entry is added only when the child exists in the catalog and is
                        // not a consumable purchase. Added children are marked synced.
                        if (childProduct != null && !childProduct.IsConsumablePurchase())
                        {
                            user.Add(new Inventory
                            {
                                ProductId = childProductId,
                                Synced = true
                            });
                        }
                    }
                }
            }

            return user;
        }
    }
}
