/*
 * For a purchased bundle, picks one concrete product from each random-selection product the bundle
 * contains, preferring products the user does not own. It then builds a purchase message from the
 * chosen names. Product data comes from the store's full list, ownership from the user inventory,
 * and contained ids from GetBundledProductIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public class RandomProductHelper : IRandomProductHelper
    {
        private readonly IProductStore productStore;
        private readonly IUserInventory userInventory;

        public RandomProductHelper(IProductStore productStore, IUserInventory userInventory)
        {
            this.productStore = productStore;
            this.userInventory = userInventory;
        }

        /// <summary>
        /// Returns an empty list and an empty message for non-bundles and for bundles with no
        /// random-selection members.
        /// </summary>
        public IEnumerable<LocalizedProduct> GetRandomProducts(LocalizedProduct product, out string resultMessage)
        {
            resultMessage = string.Empty;

            var products = new List<LocalizedProduct>();

            var availableProducts = productStore.Get();
            var random = new Random();

            if (!product.IsBundle())
            {
                return products;
            }

            var ids = product.GetBundledProductIds();
            // This query is lazy, so it is evaluated again by Any and again by the foreach.
            var randomProducts =
                availableProducts.Where(
                    p => p.ProductType == ProductTypes.RandomSelection && ids.Contains(p.Id));

            if (!randomProducts.Any())
            {
                return products;
            }

            foreach (var randomProduct in randomProducts)
            {
                var includedProductIds = randomProduct.GetBundledProductIds();

                var includedProducts = availableProducts.Where(p => includedProductIds.Contains(p.Id));
                // A random-selection product whose ids match nothing in the store adds nothing, so
                // the result can hold fewer entries than there are random-selection products.
                if (includedProducts.Any())
                {
                    // If the user owns every candidate, the first candidate is added anyway.
                    // Otherwise one unowned candidate is picked uniformly; Next excludes its upper
                    // bound, so 3 unowned candidates give an index from 0 to 2.
                    var userLacks = includedProducts.Where(p => !this.userInventory.HasProduct(p));
                    if (!userLacks.Any())
                    {
                        products.Add(includedProducts.FirstOrDefault());
                    }
                    else
                    {
                        var selected = userLacks.ToArray()[random.Next(0, userLacks.Count())];
                        products.Add(selected);
                    }
                }
            }

            ProductBundleMetaData metaData;
            // The message is set only when something was chosen, the bundle metadata parses and
            // PurchaseMessage is non-empty. Chosen names fill {0}, {1} and so on in selection
            // order, so "You got {0}" with one chosen product named Knight becomes "You got
            // Knight". A placeholder index beyond the chosen count makes Format throw.
            if (products.Any() && product.TryGetMetaData<ProductBundleMetaData>(out metaData))
            {
                if (!metaData.PurchaseMessage.IsNullOrEmpty())
                {
                    var titles = products.Select(p => p.Name).ToArray();
                    resultMessage = string.Format(metaData.PurchaseMessage, titles);
                        
                }
                
            }

            return products;
        }
    }
}
