// Stands in for the game's server: the product catalogue, the levels, and each player's inventory and wallet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
    /// <summary>
    /// Product type numbers as the client's ProductTypes enum has them.
    /// </summary>
    public static class ProductType
    {
        public const int Default = 0;
        public const int Gold = 1;
        public const int Energy = 3;
        public const int EnergyBundle = 4;
        public const int TrainingVideo = 5;
        public const int ExtraLevels = 6;
        public const int Magnometer = 11;
        public const int StarterPackBundle = 12;
        public const int ChessPieces = 13;
        public const int Chessboard = 15;
        public const int AdFree = 20;
        public const int UpgradeLevel = 26;
    }

    /// <summary>
    /// Product category numbers as the client's ProductCategory enum has them.
    /// </summary>
    public static class ProductCategory
    {
        public const int Currency = 1;
        public const int StoreProduct = 2;
        public const int InternalProduct = 3;
    }

    /// <summary>
    /// A catalogue entry, in the wire shape of the client's LocalizedProduct.
    /// </summary>
    public class ProductRecord
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool VisibleInShop { get; set; }

        public string Metadata { get; set; }

        public int ProductTypeId { get; set; }

        public int ProductCategoryId { get; set; }

        public string Image { get; set; } = "";

        public string DetailImage { get; set; } = "";

        public bool Active { get; set; } = true;

        public int Discount { get; set; }

        public int? Order { get; set; }

        public int Price { get; set; }

        public string CurrencyProductId { get; set; }

        public string AndroidProductId { get; set; }

        public string IosProductId { get; set; }
    }

    /// <summary>
    /// A level (the opponent's age in years) with its rewards and prices.
    /// </summary>
    public class LevelRecord
    {
        public int LevelId { get; set; }

        public int WinPoints { get; set; }

        public int DrawPoints { get; set; }

        public int LosePoints { get; set; }

        public int WinMana { get; set; }

        public int DrawMana { get; set; }

        public int LoseMana { get; set; }

        public int HintPrice { get; set; }

        public int UndoPrice { get; set; }

        public int MagnometerPrice { get; set; }
    }

    public class LegacyProductBody
    {
        public string AndroidProductId { get; set; }

        public string IosProductId { get; set; }
    }

    public class InventoryBody
    {
        public string ProductId { get; set; }
    }

    /// <summary>
    /// Body of api/applicationsettings and api/updateproducts; getLevels is the marker string
    /// "getLevels" or absent.
    /// </summary>
    public class ProductsBody
    {
        public string UserId { get; set; }

        public string CountryCode { get; set; }

        public int PlatformId { get; set; }

        public string GetLevels { get; set; }

        public string PlatformUserId { get; set; }

        public List<LegacyProductBody> LegacyProducts { get; set; }

        public List<InventoryBody> InternalProducts { get; set; }
    }

    public static class Products
    {
        public const string RealMoneyId = "real-money";
        public const string GoldId = "gold";
        public const string BrainPowerId = "brain-power";

        public static readonly IReadOnlyList<ProductRecord> Catalogue = new List<ProductRecord>
        {
            new ProductRecord { Id = RealMoneyId, Name = "Real money", Description = "Paid through the app store.", ProductTypeId = ProductType.Default, ProductCategoryId = ProductCategory.Currency, Metadata = "", Order = 1 },
            new ProductRecord { Id = GoldId, Name = "Gold", Description = "Gold coins.", ProductTypeId = ProductType.Gold, ProductCategoryId = ProductCategory.Currency, Metadata = "", Order = 2 },
            new ProductRecord { Id = BrainPowerId, Name = "Brain Power", Description = "Spent on hints and undos.", ProductTypeId = ProductType.Energy, ProductCategoryId = ProductCategory.Currency, Metadata = "", Order = 3 },
            StoreBundle("brain-power-500", 500, 99, 4),
            StoreBundle("brain-power-2000", 2000, 299, 5),
            new ProductRecord { Id = "extra-levels", Name = "Extra levels", Description = "Opens the levels above the free ones.", VisibleInShop = true, ProductTypeId = ProductType.ExtraLevels, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "", Order = 6, Price = 5000, CurrencyProductId = BrainPowerId },
            new ProductRecord { Id = "starter-pack", Name = "Starter Pack", Description = "Extra levels and the magnometer together.", VisibleInShop = true, ProductTypeId = ProductType.StarterPackBundle, ProductCategoryId = ProductCategory.StoreProduct, Metadata = "{\"includedProducts\":[\"extra-levels\",\"magnometer\"]}", Order = 5, Price = 399, CurrencyProductId = RealMoneyId, AndroidProductId = "starter_pack", IosProductId = "starter_pack" },
            new ProductRecord { Id = "ad-free", Name = "No ads", Description = "Removes the advertisements.", VisibleInShop = true, ProductTypeId = ProductType.AdFree, ProductCategoryId = ProductCategory.StoreProduct, Metadata = "", Order = 7, Price = 199, CurrencyProductId = RealMoneyId, AndroidProductId = "ad_free_upgrade", IosProductId = "ad_free_upgrade" },
            new ProductRecord { Id = "magnometer", Name = "Magnometer", Description = "Shows how strong each move is.", VisibleInShop = true, ProductTypeId = ProductType.Magnometer, ProductCategoryId = ProductCategory.StoreProduct, Metadata = "", Order = 8, Price = 249, CurrencyProductId = RealMoneyId, AndroidProductId = "magnometer", IosProductId = "MagnometerUpgrade" },
            new ProductRecord { Id = "pieces-classic", Name = "Classic pieces", Description = "A classic set of pieces.", VisibleInShop = true, ProductTypeId = ProductType.ChessPieces, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "{\"namePrefix\":\"1\"}", Order = 9, Price = 100, CurrencyProductId = BrainPowerId },
            new ProductRecord { Id = "board-wood", Name = "Wooden board", Description = "A board in wood colours.", VisibleInShop = true, ProductTypeId = ProductType.Chessboard, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "{\"lightColor\":\"#f0d9b5\",\"darkColor\":\"#b58863\"}", Order = 10, Price = 100, CurrencyProductId = BrainPowerId },
            new ProductRecord { Id = "pieces-modern", Name = "Modern pieces", Description = "A modern set of pieces.", VisibleInShop = true, ProductTypeId = ProductType.ChessPieces, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "{\"namePrefix\":\"2\"}", Order = 15, Price = 200, CurrencyProductId = BrainPowerId },
            new ProductRecord { Id = "board-green", Name = "Green board", Description = "A board in tournament green.", VisibleInShop = true, ProductTypeId = ProductType.Chessboard, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "{\"lightColor\":\"#eeeed2\",\"darkColor\":\"#769656\"}", Order = 16, Price = 200, CurrencyProductId = BrainPowerId },
            new ProductRecord { Id = "level-upgrade", Name = "Level upgrade", Description = "Opens the levels above the free ones.", ProductTypeId = ProductType.UpgradeLevel, ProductCategoryId = ProductCategory.InternalProduct, Metadata = "{\"includedProducts\":[\"extra-levels\"]}", Order = 17, Price = 5000, CurrencyProductId = BrainPowerId },
            Training("beginner_03", "Check & Checkmate", "The goal of chess is to give checkmate: how to achieve it and how to avoid being checkmated.", 0, true, "", 11),
            Training("intermediate_03", "The King Hunt", "How to act quickly when the opponent's King is in trouble.", 1, true, "", 12),
            Training("intermediate_02", "The Initiative", "How to play in attack mode when the opponent has an exposed King.", 1, false, "initiative", 13),
            Training("advanced_01", "The Evergreen Game", "One of the most famous chess combinations of all time.", 2, false, "evergreen", 14)
        };

        /// <summary>
        /// Levels 4 to 25: points grow with the level, and so do the prices of hint, undo and
        /// magnometer.
        /// </summary>
        public static readonly IReadOnlyList<LevelRecord> Levels = Enumerable.Range(4, 22)
            .Select(level => new LevelRecord
            {
                LevelId = level,
                WinPoints = 100 * level,
                DrawPoints = 100 * level / 3,
                LosePoints = 0,
                WinMana = 900,
                DrawMana = 700,
                LoseMana = 5,
                HintPrice = 100 + 10 * level,
                UndoPrice = 80 + 8 * level,
                MagnometerPrice = 200 + 20 * level
            })
            .ToList();

        /// <summary>
        /// A training video sold in the app store under its store id; free ones open without
        /// buying and are not listed in the shop. Its video is served by VideoStorage at the
        /// stand-in's own address.
        /// </summary>
        static ProductRecord Training(string storeId, string name, string description, int difficulty, bool free, string password, int order)
        {
            var metadata = new
            {
                free,
                difficulty,
                imageFilename = storeId + ".jpg",
                thumbnailFilename = storeId + "_thumb.jpg",
                videoFilename = storeId + ".mp4",
                secondsLength = 300,
                url = Program.DefaultUrl + VideoStorage.PathPrefix + "/" + storeId + ".mp4",
                password
            };

            return new ProductRecord
            {
                Id = "training-" + storeId.Replace('_', '-'),
                Name = name,
                Description = description,
                VisibleInShop = !free,
                ProductTypeId = ProductType.TrainingVideo,
                ProductCategoryId = ProductCategory.StoreProduct,
                Metadata = System.Text.Json.JsonSerializer.Serialize(metadata),
                Order = order,
                Price = 199,
                CurrencyProductId = RealMoneyId,
                AndroidProductId = storeId,
                IosProductId = storeId
            };
        }

        static ProductRecord StoreBundle(string id, int amount, int price, int order)
        {
            return new ProductRecord
            {
                Id = id,
                Name = $"Brain Power x{amount}",
                Description = $"Adds {amount} Brain Power.",
                VisibleInShop = true,
                ProductTypeId = ProductType.EnergyBundle,
                ProductCategoryId = ProductCategory.StoreProduct,
                Metadata = $"{{\"amount\":{amount},\"reward\":{amount}}}",
                Order = order,
                Price = price,
                CurrencyProductId = RealMoneyId,
                AndroidProductId = id.Replace('-', '_'),
                IosProductId = id.Replace('-', '_')
            };
        }

        /// <summary>
        /// A new player's wallet: every currency the player can hold, at 0.
        /// </summary>
        public static void OpenWallet(UserRecord user)
        {
            user.Wallet[GoldId] = 0;
            user.Wallet[BrainPowerId] = 0;
        }

        public static void Map(WebApplication app, Store store)
        {
            app.MapPost("/api/applicationsettings", Http.Handler(context => ApplicationSettings(context, store)));
            app.MapPost("/api/updateproducts", Http.Handler(context => UpdateProducts(context, store)));
        }

        /// <summary>
        /// The catalogue, the levels when asked for, and the caller's inventory and wallet (empty
        /// without a token).
        /// </summary>
        static async Task<IResult> ApplicationSettings(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<ProductsBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, false, out var error);
                if (error != null)
                    return error;

                return Http.Ok(Settings(body, user));
            }
        }

        /// <summary>
        /// Adds the reported purchases to the caller's inventory, then answers as
        /// applicationsettings. Store purchases are matched by their store id for the platform;
        /// currency bundles are not kept (they only add to the wallet when bought). Unknown ids,
        /// and reported internal products that are not internal ones, are skipped.
        /// </summary>
        static async Task<IResult> UpdateProducts(HttpContext context, Store store)
        {
            var body = await Http.ReadAsync<ProductsBody>(context.Request);

            if (body == null)
                return Http.BadRequest();

            lock (store.Sync)
            {
                var user = Http.CurrentUser(context, store, body.UserId, out var error);
                if (error != null)
                    return error;

                foreach (var legacy in body.LegacyProducts ?? new List<LegacyProductBody>())
                {
                    var storeId = Http.Trimmed(legacy?.AndroidProductId) ?? Http.Trimmed(legacy?.IosProductId);
                    var product = Catalogue.FirstOrDefault(p => storeId != null && (p.AndroidProductId == storeId || p.IosProductId == storeId));

                    if (product != null && product.ProductTypeId != ProductType.EnergyBundle)
                        AddToInventory(user, product.Id);
                }

                foreach (var item in body.InternalProducts ?? new List<InventoryBody>())
                {
                    if (item != null && Catalogue.Any(p => p.Id == item.ProductId && p.ProductCategoryId == ProductCategory.InternalProduct))
                        AddToInventory(user, item.ProductId);
                }

                return Http.Ok(Settings(body, user));
            }
        }

        static void AddToInventory(UserRecord user, string productId)
        {
            if (!user.Inventory.Contains(productId))
                user.Inventory.Add(productId);
        }

        static object Settings(ProductsBody body, UserRecord user)
        {
            var getLevels = string.Equals(body.GetLevels, "getLevels", StringComparison.OrdinalIgnoreCase);

            return new
            {
                levels = getLevels ? Levels : new List<LevelRecord>(),
                products = Catalogue,
                userInventory = user == null
                    ? new List<object>()
                    : user.Inventory.Select(productId => (object)new { id = user.Id + ":" + productId, productId, platformUserId = user.Id }).ToList(),
                userWallet = user == null
                    ? new List<object>()
                    : user.Wallet.Select(w => (object)new { productId = w.Key, amount = w.Value }).ToList()
            };
        }
    }
}
