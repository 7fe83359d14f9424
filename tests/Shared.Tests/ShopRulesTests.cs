/*
 * Tests the shop over one in-memory DataStorage shared by the product store, the wallet and both
 * inventories, each with a signed-out AuthenticationContext. The constructor loads a six-product
 * catalogue. The tests check that the shop listing leaves out the currency, and that buying an
 * internal product with brain power either deducts its price and unlocks it or refuses and changes
 * nothing. xUnit builds the class anew for each test, so the wallet starts empty every time.
 */
using System.Linq;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Model;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;
using IXTADOR.IxneLio.Shared.Storage;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The shop's catalogue, wallet and inventory over one device storage, with the product kinds the
    /// server sends: currencies, store products and internal products paid with brain power.
    /// </summary>
    public class ShopRulesTests
    {
        private readonly ProductStore productStore;
        private readonly UserWalletStore wallet;
        private readonly IUserInventory inventory;
        private readonly GameCenterProductService shop;

        /// <summary>
        /// Every product is active and visible in the shop. Only store products get an Android
        /// product id, which equals their own id.
        /// </summary>
        private static LocalizedProduct Product(string id, ProductTypes type, ProductCategory category, int price = 0, string currency = null)
        {
            return new LocalizedProduct { Id = id, Name = id, ProductType = type, ProductCategory = category, Price = price, CurrencyProductId = currency, Active = true, VisibleInShop = true, AndroidProductId = category == ProductCategory.StoreProduct ? id : null };
        }

        public ShopRulesTests()
        {
            PMGlobals.CreateInstance(PMConstants.PlatformId.ANDROID);
            var storage = new DataStorage(new MemoryKeyValueStore());
            var signedOut = new AuthenticationContext(new MemoryKeyValueStore());
            productStore = new ProductStore(storage);
            productStore.Update(new[]
            {
                Product("brain-power", ProductTypes.Energy, ProductCategory.Currency),
                Product("brain-power-500", ProductTypes.EnergyBundle, ProductCategory.StoreProduct, 99, "real-money"),
                Product("ad-free", ProductTypes.AdFree, ProductCategory.StoreProduct, 199, "real-money"),
                Product("magnometer", ProductTypes.Magnometer, ProductCategory.InternalProduct, 250, "brain-power"),
                Product("extra-levels", ProductTypes.ExtraLevels, ProductCategory.InternalProduct, 5000, "brain-power"),
                Product("pieces-classic", ProductTypes.ChessPieces, ProductCategory.Offline, 100, "gold")
            }.ToList(), true);
            // The wallet's history shares the same storage and product store; its other
            // dependencies are null.
            wallet = new UserWalletStore(storage, new BrainPowerWalletHistory(storage, null, productStore, null, signedOut));
            // The adapter answers inventory questions from both the internal and the external
            // inventory.
            inventory = new UserInventoryAdapter(
                new UserInternalInventory(storage, productStore, Platforms.Android, signedOut),
                new UserExternalInventory(storage, productStore, Platforms.Android, signedOut));
            shop = new GameCenterProductService(wallet, null, signedOut, null, null, productStore, null, inventory, null, Platforms.Android, null);
        }

        [Fact]
        public void ShopListsTheStoreAndInternalProductsButNoCurrency()
        {
            // The products keep the catalogue's order.
            var listed = productStore.GetShopProducts().Select(p => p.Id);

            // The brain-power currency is left out, while the Offline product pieces-classic is
            // still listed.
            Assert.Equal(new[] { "brain-power-500", "ad-free", "magnometer", "extra-levels", "pieces-classic" }, listed);
        }

        [Fact]
        public async System.Threading.Tasks.Task InternalProductIsBoughtWithTheBrainPowerTheWalletHolds()
        {
            // Brain power is held as CurrencyType.Energy.
            wallet.Add(CurrencyType.Energy, 900);
            var magnometer = productStore.Get().Single(p => p.Id == "magnometer");

            var bought = await shop.PurchaseProduct(magnometer);

            Assert.True(bought.Success);
            // Paying 250 from 900 leaves 650.
            Assert.Equal(650, wallet.Get().Currencies[CurrencyType.Energy].Amount);
            Assert.True(inventory.HasMagnometer());
        }

        [Fact]
        public async System.Threading.Tasks.Task WalletRefusesWhatItCannotPayAndTheProductStaysLocked()
        {
            wallet.Add(CurrencyType.Energy, 900);
            var extraLevels = productStore.Get().Single(p => p.Id == "extra-levels");

            // 5000 is more than the 900 held.
            var bought = await shop.PurchaseProduct(extraLevels);

            Assert.False(bought.Success);
            // A refused purchase leaves the balance untouched.
            Assert.Equal(900, wallet.Get().Currencies[CurrencyType.Energy].Amount);
            Assert.False(inventory.HasExtraLevels());
            // Pay also refuses 901, one more than the balance, and returns false.
            Assert.False(wallet.Pay(CurrencyType.Energy, 901));
        }
    }
}
