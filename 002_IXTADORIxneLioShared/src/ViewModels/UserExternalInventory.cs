/*
 * Keeps the user's inventory of external store products, passing the base the name "UserInventory"
 * and the External category. Both sync entry points do the same work: each purchase reported by
 * the store is matched to a catalog product by store product id. Matching inventory products not
 * yet held are appended, and the inventory is then saved. No items are ever offered for
 * synchronization.
 */
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;
using System.Collections.Generic;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class UserExternalInventory : UserInventoryBase
    {
        public UserExternalInventory(IDataStorage storage, IProductStore productStore, Platforms platform, IAuthenticationContext authenticationContext)
            : base(storage, productStore, platform, authenticationContext, "UserInventory", ProductCategory.External)
        {
        }

        public override void Sync(UpdateProductsResult result, IEnumerable<ProductPurchase> legacyProducts)
        {
            // The update result is ignored; only the store purchases feed the inventory.
            UnregisteredUserSync(legacyProducts);
        }

        public override void UnregisteredUserSync(IEnumerable<ProductPurchase> legacyProducts)
        {
            var updatedList = GetInventory().Values.ToList();
            foreach (var product in legacyProducts)
            {
                var productFound = productStore.Get().FirstOrDefault(p => p.ToProductInfo(Platform).StoreProductId != null && p.ToProductInfo(Platform).StoreProductId.Equals(product.StoreProductId));
                // A purchase is skipped if no catalog product matches it, if the match is not an
                // inventory product, or if that product is already held; repeated purchases of one
                // product therefore add a single item.
                if (productFound != null && productFound.IsInventoryProduct() && !updatedList.Any(i => i.ProductId == productFound.Id))
                    updatedList.Add(CreateInventoryItem(productFound));
            }

            UpdateInventory(updatedList);
        }

        /// <summary>
        /// Only the product id is recorded; the product's other details are not copied.
        /// </summary>
        public override Inventory CreateInventoryItem(LocalizedProduct product)
        {
            return new Inventory { ProductId = product.Id };
        }

        public override IEnumerable<Inventory> GetItemsToSynchronize()
        {
            return Enumerable.Empty<Inventory>();
        }
    }
}
