/*
 * Builds the fixed catalog of seed products as an in-memory list, in a set order: three currency
 * entries (a default one, gold and brain power, the last placed after the gold bundles), six gold
 * coin bundles, three brain power bundles, two feature unlocks and seven training videos. Every
 * entry is active with no discount, and none sets Id or Order, so both stay at their defaults.
 * Bundle sizes are stored twice, in prose in Description and as JSON in Metadata, and only
 * Metadata holds them in a form code can parse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public static class ProductData
    {
        /// <summary>
        /// Returns a new list on each call, and the products in it are built fresh as well, so a
        /// caller can add, remove or edit entries without affecting later calls.
        /// </summary>
        public static List<Product> GetSeed()
        {
            // List index follows the order of the Add calls below; because Order is left null on
            // every product, that index is the only ordering the seed itself carries.
            var products = new List<Product>();

            // Entry of type Default in the Currency category, with empty Image, DetailImage and
            // Metadata strings rather than null, and VisibleInShop false, so any filter on
            // VisibleInShop leaves it out.
            products.Add(new Product
            {
                Active = true,
                Name = "Real Currency",
                Description = "Real Currency. Use App Store/Google Play.",
                Discount = 0,
                Image = "",
                DetailImage = "",
                Metadata = "",
                VisibleInShop = false,
                ProductType = ProductTypes.Default,
                ProductCategory = ProductCategory.Currency
            });

            // Gold currency entry: type Gold, Currency category, no images or metadata. The gold
            // bundles below use a different type (GoldBundle) and category (StoreProduct), so a
            // lookup by type and category for this entry does not match them.
            products.Add(new Product
            {
                Active = true,
                Name = "Gold",
                Description = "Gold. Description comes here.",
                Discount = 0,
                Image = "",
                DetailImage = "",
                Metadata = "",
                VisibleInShop = false,
                ProductType = ProductTypes.Gold,
                ProductCategory = ProductCategory.Currency
            });

            // First gold bundle. Metadata is JsonConvert.SerializeObject of an anonymous object,
            // which with default settings gives the string {"amount":9}; a reader must parse that
            // JSON to get 9, since the number in Description is text only.
            products.Add(new Product
            {
                Active = true,
                Name = "Pounch of Gold Coins",
                Description = "Pounch of Gold Coins. A bundle of 9 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 9 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Same shape as the previous bundle with amount 60, giving {"amount":60}. All six gold
            // bundles share one Image and DetailImage pair and have VisibleInShop false, so they
            // differ only in Name, Description and amount.
            products.Add(new Product
            {
                Active = true,
                Name = "Pile of Gold Coins",
                Description = "Pile of Gold Coins. A bundle of 60 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 60 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Amount 200; if the bundle size changes, both the Description sentence and the
            // anonymous object must be edited, since nothing derives one from the other.
            products.Add(new Product
            {
                Active = true,
                Name = "Big Bag of Gold Coins",
                Description = "Big Bag of Gold Coins. A bundle of 200 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 200 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Amount 450 gives {"amount":450}; the member name of the anonymous object, amount,
            // becomes the JSON key, so renaming it would change the key written into Metadata.
            products.Add(new Product
            {
                Active = true,
                Name = "Heaps of Gold Coins",
                Description = "Heaps of Gold Coins. A bundle of 450 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 450 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Amount 1250; the values are ints, so they serialize without quotes or decimals, as
            // {"amount":1250}.
            products.Add(new Product
            {
                Active = true,
                Name = "Tons of Gold Coins",
                Description = "Tons of Gold Coins. A bundle of 1250 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 1250 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Last gold bundle; the amounts 9, 60, 200, 450, 1250 and 3000 rise in list order,
            // which is the only ordering the seed provides since Order stays null.
            products.Add(new Product
            {
                Active = true,
                Name = "Rallara' Treasure Chest",
                Description = "Rallara' Treasure Chest. A bundle of 3000 Gold Coins.",
                Discount = 0,
                Image = "http://res.cloudinary.com/zendelin/image/upload/v1434051739/store/store_empty_2x_ipad_360-1.png",
                DetailImage = "http://res.cloudinary.com/zendelin/image/upload/v1434051748/store/store_empty_detail_2x_ipad_720-1.png",
                Metadata = JsonConvert.SerializeObject(new { amount = 3000 }),
                VisibleInShop = false,
                ProductType = ProductTypes.GoldBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Brain power currency entry, type Energy in the Currency category, with empty images
            // and metadata like the gold entry; it comes after the gold bundles, so the three
            // currency entries are not contiguous in the list.
            products.Add(new Product
            {
                Active = true,
                Name = "Brain Power",
                Description = "Brain Points. Description comes here.",
                Discount = 0,
                Image = "",
                DetailImage = "",
                Metadata = "",
                VisibleInShop = false,
                ProductType = ProductTypes.Energy,
                ProductCategory = ProductCategory.Currency
            });

            // First brain power bundle, type EnergyBundle. Unlike the gold bundles, these have
            // VisibleInShop true and an image pair of their own each. Metadata is {"amount":500}.
            // The verbatim @ literals read the same as normal ones here, as the strings hold no
            // backslashes or quotes.
            products.Add(new Product
            {
                Active = true,
                Name = "Brain Power x500",
                Description = "Grab some extra juice and add 500 Brain Power to spend on hints and undos. Remember that on higher levels you need more Brain Power for using hints and undos.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180264/store/store_item_small_brainpower_500.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_large_brainpower_500.jpg",
                Metadata = JsonConvert.SerializeObject(new { amount = 500 }),
                VisibleInShop = true,
                ProductType = ProductTypes.EnergyBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Amount 2000 gives {"amount":2000}; the Description writes the number as "2,000" with
            // a comma, so reading the description would not yield the same value as parsing
            // Metadata.
            products.Add(new Product
            {
                Active = true,
                Name = "Brain Power x2000",
                Description = "Charge your inventory with a shocking 2,000 Brain Power to spend on hints and undos. Remember that on higher levels you need more Brain Power for using hints and undos.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180264/store/store_item_small_brainpower_2000.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_large_brainpower_2000.jpg",
                Metadata = JsonConvert.SerializeObject(new { amount = 2000 }),
                VisibleInShop = true,
                ProductType = ProductTypes.EnergyBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Largest brain power bundle; the amount code can read is the 8000 in Metadata, while
            // Name shows it as x8000 and Description as 8,000.
            products.Add(new Product
            {
                Active = true,
                Name = "Brain Power x8000",
                Description = "You've been thunderstruck! Supercharge your inventory with 8,000 Brain Power, and you'll have enough to spend on hints and undos for the forseeable future. Remember that on higher levels you need more Brain Power for using hints and undos.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180264/store/store_item_small_brainpower_5000.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_large_brainpower_5000.jpg",
                Metadata = JsonConvert.SerializeObject(new { amount = 8000 }),
                VisibleInShop = true,
                ProductType = ProductTypes.EnergyBundle,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Feature unlock of type Magnometer; Metadata is an empty string, not JSON, so code
            // that parses Metadata for every product must handle "" here and on each entry that
            // follows.
            products.Add(new Product
            {
                Active = true,
                Name = "Magnometer Unlimited Use",
                Description = "Wish you could read Rallara' poker face? Who wouldn't? Though we can't grant you superpowers, the Magnometer will instantly let you see if Rallara just made a blunder — or you made a killer move.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180266/store/store_item_small_magnometer.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180260/store/store_item_large_magnometer.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.Magnometer,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Second feature unlock, type ExtraLevels; the 77 levels in the Description are prose
            // only, and no field of this entry holds that count.
            products.Add(new Product
            {
                Active = true,
                Name = "Extra Levels",
                Description = "Getting stuck at higher ages? Now you can upgrade to the Month Selector and get 77 new levels! Select month in addition to Rallara' age to reach that next age one month at a time.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180265/store/store_item_small_extra_levels.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_large_extra_levels.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.ExtraLevels,
                ProductCategory = ProductCategory.StoreProduct
            });

            // First of seven training videos, all of type TrainingVideo in StoreProduct, visible
            // in the shop, each with its own image pair and empty Metadata; with Id unset, they
            // are told apart only by Name, Description and images.
            products.Add(new Product
            {
                Active = true,
                Name = "Check & Checkmate",
                Description = "The goal of chess is to give checkmate. In this video, I will explain how to achieve it and how to avoid being checkmated.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180263/store/store_item_small_video_beginner_03.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180263/store/store_item_large_video_beginner03.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Image and DetailImage name different small and large files; both are plain strings,
            // and nothing here checks that they resolve.
            products.Add(new Product
            {
                Active = true,
                Name = "The Initiative",
                Description = "Learn about some masters of the 19th century, and gain valuable insights into how to play in attack mode when your opponent has an exposed King.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180262/store/store_item_small_video_intermediate02.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180266/store/store_item_large_video_intermediate02.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // The Description holds a typographic apostrophe, a non-ASCII character, so the source
            // file must be saved and compiled in an encoding that keeps it, such as UTF-8.
            products.Add(new Product
            {
                Active = true,
                Name = "The King Hunt",
                Description = "There is nothing quite like a real King Hunt. Learn how to act quickly when you see your opponent’s King in trouble.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180262/store/store_item_small_video_intermediate03.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180265/store/store_item_large_video_intermediate03.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Discount = 0 matches the int default, so dropping it would change nothing, while
            // removing Active = true would leave the product inactive, since bool defaults to
            // false.
            products.Add(new Product
            {
                Active = true,
                Name = "The Evergreen Game",
                Description = "Let me walk you through one of the most famous chess combinations of all time. In this video, I’ll give you some of my thoughts on this famous game.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180267/store/store_item_small_video_advanced01.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_large_video_advanced01.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // VisibleInShop must likewise be set explicitly; omitting it gives false and hides the
            // entry, as on the currency and gold bundle rows.
            products.Add(new Product
            {
                Active = true,
                Name = "Magic by Mikhail Tal",
                Description = "In this video I’ll show you how the great Magician Mikhail Tal was so successful. Hint: it’s about taking risks!",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180266/store/store_item_small_video_advanced02.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180262/store/store_item_large_video_advanced02.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // The Description ends with a single ellipsis character rather than three dots,
            // another non-ASCII character in the seed text.
            products.Add(new Product
            {
                Active = true,
                Name = "Zugzwang Part I",
                Description = "Many players search for attacks and forcing variations. Often this works, but sometimes the correct solution is to ask yourself, what would your opponent like to do…",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_small_video_expert01.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180264/store/store_item_large_video_expert01.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Last entry and last video; Part II sits right after Part I, and with Order null that
            // adjacency in insertion order is what keeps the two parts together.
            products.Add(new Product
            {
                Active = true,
                Name = "Zugzwang Part II",
                Description = "A continuation of Zugzwang Part I, in this video I explore chess player Aron Nimzowitsch’s battle against Alexander Alekhine.",
                Discount = 0,
                Image = @"http://res.cloudinary.com/zendelin/image/upload/v1436180261/store/store_item_small_video_expert02.jpg",
                DetailImage = @"http://res.cloudinary.com/zendelin/image/upload/v1436180267/store/store_item_large_video_expert02.jpg",
                Metadata = "",
                VisibleInShop = true,
                ProductType = ProductTypes.TrainingVideo,
                ProductCategory = ProductCategory.StoreProduct
            });

            // Returns 21 products: index 0 default currency, 1 gold, 2 to 7 gold bundles, 8 brain
            // power, 9 to 11 brain power bundles, 12 and 13 feature unlocks, 14 to 20 videos.
            return products;
        }
    }
}
