/*
 * Builds a fixed seed list of store prices, one per purchasable product, all under the DEFAULT
 * country code. Each entry links a product and the Real Currency product to a pair of Android and
 * iOS store ids, with Price 0; both products are looked up by exact name in the given list. Every
 * lookup uses FirstOrDefault(...).Id, so a name missing from the list throws
 * NullReferenceException when GetSeed runs. The caller must therefore pass products that already
 * hold all these names. Each call builds a new list.
 */
using System.Collections.Generic;
using System.Linq;


namespace IXTADOR.IxneLio.Shared.Business
{
    public static class ProductPriceData
    {
        public static List<ProductPrice> GetSeed(List<Product> products)
        {
            // The list is filled in source order and returned as is, with no sorting or duplicate
            // check.
            var productPrices = new List<ProductPrice>();

            //crownsB
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "crown_bundle_1",
                IosProductId = "GoldBundle01",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Pounch of Gold Coins").Id,
            });

            // Second gold bundle. Its Android id suffix (crown_bundle_2) matches its iOS id suffix
            // (GoldBundle02), a pairing kept across all five gold entries.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "crown_bundle_2",
                IosProductId = "GoldBundle02",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Pile of Gold Coins").Id,
            });

            // Third gold bundle, tied to the product named Big Bag of Gold Coins. The name
            // comparison is exact and case-sensitive, so a rename in the product data breaks this
            // lookup.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "crown_bundle_3",
                IosProductId = "GoldBundle03",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Big Bag of Gold Coins").Id,
            });


            // Fourth gold bundle, mapping crown_bundle_4 and GoldBundle04 to Heaps of Gold Coins;
            // like every seed entry, its Price is 0.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "crown_bundle_4",
                IosProductId = "GoldBundle04",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Heaps of Gold Coins").Id,
            });

            // Fifth and last gold bundle. The five gold entries differ only in their store ids and
            // target product name.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "crown_bundle_5",
                IosProductId = "GoldBundle05",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Tons of Gold Coins").Id,
            });

            //brains
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "mana_bundle_01",
                IosProductId = "ManaBundle01",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Brain Power x500").Id,
            });

            // Second Brain Power bundle. Android ids here are zero-padded (mana_bundle_02), unlike
            // the gold ones (crown_bundle_2), so store ids cannot be derived from one pattern.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "mana_bundle_02",
                IosProductId = "ManaBundle02",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Brain Power x2000").Id,
            });

            // Third Brain Power bundle. The x500, x2000 and x8000 in the product names are part of
            // the exact names the lookup must match.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "mana_bundle_03",
                IosProductId = "ManaBundle03",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Brain Power x8000").Id,
            });

            //magnometer
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "magnometer",
                IosProductId = "MagnometerUpgrade",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Magnometer Unlimited Use").Id,
            });
            //Extra Levels
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "set_of_77_extra_levels",
                IosProductId = "SetOf77ExtraLevels",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Extra Levels").Id,
            });

            //level packs
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "beginner_03",
                IosProductId = "Beginner03",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Check & Checkmate").Id,
            });

            // Level pack entries pair a tier and a number in both stores, such as intermediate_02
            // on Android and Intermediate02 on iOS, each pointing to one named pack.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "intermediate_02",
                IosProductId = "Intermediate02",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "The initiative").Id,
            });

            // Maps intermediate_03 and Intermediate03 to the pack named The King Hunt.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "intermediate_03",
                IosProductId = "Intermediate03",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "The King Hunt").Id,
            });

            // Advanced packs start at 01 here, while the beginner entry above is 03. The store ids
            // are fixed strings, not counted from position.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "advanced_01",
                IosProductId = "Advanced01",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "The Evergreen Game").Id,
            });

            // Second advanced pack, matched by its full product name.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "advanced_02",
                IosProductId = "Advanced02",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Magic By Mikhail Tal").Id,
            });

            // Expert packs come in two parts; each part has its own store ids and its own product,
            // looked up by name.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "expert_01",
                IosProductId = "Expert01",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Zugzwang Part I").Id,
            });

            // Last seed entry; after it the list holds seventeen prices.
            productPrices.Add(new ProductPrice
            {
                CountryCode = "DEFAULT",
                CurrencyProductId = products.FirstOrDefault(p => p.Name == "Real Currency").Id,
                AndroidProductId = "expert_02",
                IosProductId = "Expert02",
                Price = 0,
                ProductId = products.FirstOrDefault(p => p.Name == "Zugzwang Part II").Id,
            });

            // Returns a new list, so callers may change it without affecting the results of other
            // calls.
            return productPrices;
        }
    }
}
