/*
 * Runs in-app purchases and product sync against a platform store, a cloud purchasing service, a
 * wallet and an inventory. SyncAsync gets a product update from the external purchasing service,
 * writes the products into the product store, updates the wallet and inventory, then consumes
 * legacy package purchases. PurchaseProduct routes by category: store products go through the
 * platform purchasing service and then grant inventory items, random rewards and energy, while
 * internal products are paid from the wallet. All state lives in the injected stores and
 * inventory. Whether authenticationContext.User is null decides between the online and anonymous
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels;
using Product = IXTADOR.IxneLio.Shared.Business.Product;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Services.Network;
using IXTADOR.IxneLio.Shared.Model;
using IProductService = IXTADOR.IxneLio.Shared.Services.HighScores.IService<IXTADOR.IxneLio.Shared.Business2.IProductService>;
using Service = IXTADOR.IxneLio.Shared.Services.HighScores.Service<IXTADOR.IxneLio.Shared.Business2.IProductService>;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public class GameCenterProductService : IExternalProductService
    {
        protected readonly IUserWalletStore userWalletStore;
        protected readonly IProductService productService;
        protected readonly IAuthenticationContext authenticationContext;
        protected readonly IUserProfileStore userProfileStore;
        protected readonly IExternalPurchasingService externalPurchasingSarvice;
        protected readonly IProductStore productStore;
        protected readonly INetworkConnectionStatusProvider networkProvider;
        protected readonly IUserInventory userInventory;
        protected readonly IPurchasingService purchasingService;
        /// <summary>
        /// Selects which store id is used when matching products to platform purchases and when
        /// building product info and store transaction items.
        /// </summary>
        protected readonly Platforms platform;

        private readonly IRandomProductHelper randomProductHelper;

        public GameCenterProductService(IUserWalletStore userWalletStore, Business2.IProductService productService,
            IAuthenticationContext authenticationContext, IUserProfileStore userProfileStore,
            IExternalPurchasingService externalPurchasingSarvice, IProductStore productStore,
            INetworkConnectionStatusProvider networkProvider, IUserInventory userInventory,
            IPurchasingService purchasingService, Platforms platform, IRandomProductHelper randomProductHelper)
        {
            this.userWalletStore = userWalletStore;
            this.authenticationContext = authenticationContext;
            this.userProfileStore = userProfileStore;
            this.externalPurchasingSarvice = externalPurchasingSarvice;
            this.productStore = productStore;
            this.networkProvider = networkProvider;
            this.userInventory = userInventory;
            this.purchasingService = purchasingService;
            this.platform = platform;
            this.randomProductHelper = randomProductHelper;

            // Keeps the injected Business2 service in the HighScores Service wrapper, so the field
            // holds its IService form.
            this.productService = new Service(productService);
        }

        public async Task<UpdateProductsResult> SyncAsync(IEnumerable<ProductPurchase> legacyPurchases)
        {
            UpdateProductsResult result = null;
            //ixnelio no user login, user anonymously or NOT connected to cloud services 
            if (authenticationContext.User == null)
            {
                // Anonymous users get only application settings, so no purchases or inventory
                // items are sent to the cloud.
                result = await externalPurchasingSarvice.GetApplicationSettings();
            }
            else
            {
                result =
                    await externalPurchasingSarvice.UpdateProducts(legacyPurchases, userInventory.GetItemsToSynchronize());
            }

            // Products reach the product store before ConsumeNotConsumedProducts reads it, so the
            // consume lookup sees the freshly synced catalogue.
            await SyncAsync(result, legacyPurchases);
            await ConsumeNotConsumedProducts(legacyPurchases);
            return result;
        }

        private async Task ConsumeNotConsumedProducts(IEnumerable<ProductPurchase> legacyProducts)
        {
            // The store is read once into a list, so each legacy purchase is matched against the
            // same snapshot.
            List<LocalizedProduct> productsFromStore = productStore.Get().ToList();
            foreach (var legacyProduct in legacyProducts)
            {
                LocalizedProduct product =
                    productsFromStore.FirstOrDefault(p => p.GetStoreId(platform, false) == legacyProduct.StoreProductId);
                // Only package products are consumed; all other legacy purchases stay as they are.
                if (product != null && product.ProductType == ProductTypes.Packeage)
                {
                    await purchasingService.Consume(legacyProduct.StoreProductId);
                }
            }
        }

        public async Task<PurchaseTransactionResult> PurchaseProduct(LocalizedProduct product)
        {
            switch (product.ProductCategory)
            {
                case ProductCategory.Store:
                    return await PurchaseStoreProduct(product);
                case ProductCategory.Internal:
                    return await PurchaseInternalProduct(product);
            }
            // A category other than Store or Internal reports success without charging anything or
            // changing the inventory.
            return new PurchaseTransactionResult(true);
        }

        private async Task<PurchaseTransactionResult> PurchaseInternalProduct(LocalizedProduct product)
        {
            // The price currency is found by matching CurrencyProductId against product ids in the
            // store.
            LocalizedProduct currency = productStore.Get().FirstOrDefault(p => p.Id == product.CurrencyProductId);
            // With no currency product or no price, the purchase fails before the wallet is
            // touched.
            if (currency == null || product.Price == null)
            {
                return CreatePurchaseTransaction(product, false);
            }

            // The currency type comes from the currency product's type. The inventory gets the
            // product only when Pay returns true.
            bool paid = userWalletStore.Pay(Currency.GetCurrencyType(currency.ProductType), product.Price);
            if (paid)
            {
                userInventory.AddProduct(product);
                return CreatePurchaseTransaction(product, true);
            }
            return CreatePurchaseTransaction(product, false);
        }

        private async Task<PurchaseTransactionResult> PurchaseStoreProduct(LocalizedProduct product)
        {
            ProductPurchase transaction = null;
            string resultMessage = string.Empty;
          
            // Consumable products go through PurchaseAndConsume and all others through Purchase;
            // both use the platform store id form from ToProductInfo(platform, true).
            if (product.IsConsumablePurchase())
            {
                transaction = await purchasingService.PurchaseAndConsume(product.ToProductInfo(platform, true));
            }
            else
            {
                transaction = await purchasingService.Purchase(product.ToProductInfo(platform, true));
            }

            // A null transaction counts as a failed purchase, so no inventory, wallet or cloud
            // update happens.
            if (transaction == null)
            {
                return CreatePurchaseTransaction(product, false);
            }

            IEnumerable<LocalizedProduct> purchasedRandomProducts;
            // The inventory is updated first, and its message and random products flow into the
            // success result.
            ProductPurchasedUpdateInventory(product, out resultMessage, out purchasedRandomProducts);

            ProductPurchasedUpdateWallet(product);

            //sync with cloud
            if (authenticationContext.User != null && product.IsInventoryProduct())
            {
                // Runs only for logged-in users and for inventory products, and sends the platform
                // transaction converted for this product.
                externalPurchasingSarvice.PurchaseProduct(product,
                    transaction.ConvertToStoreTransactionItem(product, platform));
            }
           
            return CreatePurchaseTransaction(product, true, resultMessage, purchasedRandomProducts);
        }

        private void ProductPurchasedUpdateInventory(LocalizedProduct product, out string resultMessage, 
            out IEnumerable<LocalizedProduct> purchasedRandomProducts)
        {
            // Starts as an empty list, so callers get a non-null sequence even when no random
            // products are drawn.
            purchasedRandomProducts = new List<LocalizedProduct>();
            if (product.IsInventoryProduct())
            {
                userInventory.AddProduct(product);
            }

            // The helper also sets resultMessage, whether or not it draws any products.
            IEnumerable<LocalizedProduct> purchasedProducts = randomProductHelper.GetRandomProducts(product, out resultMessage);
            if (purchasedProducts.Any())
            {
                foreach (LocalizedProduct purchasedProduct in purchasedProducts)
                {
                    userInventory.AddProduct(purchasedProduct);
                }

                // Every drawn product has been added to the inventory before it is reported to the
                // caller.
                purchasedRandomProducts = purchasedProducts;
            }
           
        }

        private void ProductPurchasedUpdateWallet(LocalizedProduct product)
        {
            // The product's own energy reward comes first, then the rewards of its bundled
            // packages. Example: bundled ids A and B, where A is a package and B is not, add the
            // product's reward plus A's, and B adds nothing.
            AddEnergyReward(product);
            IEnumerable<string> bundledIds = product.GetBundledProductIds();
            
            IEnumerable<LocalizedProduct> products = productStore.Get();
            foreach (var bundledId in bundledIds)
            {
                // Bundled ids that are not in the product store are ignored.
                LocalizedProduct bundledProduct = products.FirstOrDefault(p => p.Id == bundledId);
                if (bundledProduct != null && bundledProduct.ProductType == ProductTypes.Packeage)
                {
                    AddEnergyReward(bundledProduct);
                }
            }
        }

        private void AddEnergyReward(LocalizedProduct product)
        {
            // Only package products carry energy; other types leave the wallet untouched.
            if (product.ProductType == ProductTypes.Packeage)
            {
                BrainPowerMetaData  brainPowerMd;
                if ((product.TryGetMetaData<BrainPowerMetaData>(out brainPowerMd)))
                {
                    //callback subscribe to user wallet
                    userWalletStore.Add(CurrencyType.Energy, brainPowerMd.Reward);
                }
                else
                {
                    // When the metadata cannot be read as BrainPowerMetaData, no energy is added,
                    // but offline currency is still synced below.
                    Log.Error("Error during json deserialization {0}", product.Metadata);
                }
                userWalletStore.SyncAsyncOfflineCurrency();
            }
        }

        private async Task SyncAsync(UpdateProductsResult updateProductsResult,
            IEnumerable<ProductPurchase> legacyPurchases)
        {
            // The product store is updated on both the logged-in and the anonymous path.
            UpdateProducts(updateProductsResult);

            if (authenticationContext.User != null)
            {
                // The wallet is updated before the inventory for logged-in users; both use the
                // same cloud result.
                await UpdateUserWallet(updateProductsResult);
                UpdateInventory(updateProductsResult, legacyPurchases);
            }
            else
            {
                // Anonymous users rebuild their inventory from legacy store purchases alone.
                UpdateInventory(legacyPurchases);
            }
        }

        private void UpdateInventory(IEnumerable<ProductPurchase> legacyPurchases)
        {
            // Hands the legacy purchases to the inventory's sync for unregistered users.
            userInventory.UnregisteredUserSync(legacyPurchases);
        }

        private void UpdateProducts(UpdateProductsResult result)
        {
            if (result != null 
                && result.Products != null 
                && result.Products.Any())
            {
                // A null result or an empty product list leaves the store as it is. The second
                // argument is true only for an Ok status code.
                productStore.Update(result.Products, result.StatusCode == ResultCode.Ok);
            }
        }

        private void UpdateInventory(UpdateProductsResult result, IEnumerable<ProductPurchase> legacyProducts)
        {
            userInventory.Sync(result, legacyProducts);
        }

        private void UpdateCurrencyProductId(UpdateProductsResult result)
        {
            // Reads currency product ids from the store, which UpdateProducts has just refreshed.
            var currencyProductsIds = productStore.GetCurrencyProductsIds();
            userWalletStore.UpdateCurrencyProductId(currencyProductsIds);
        }

        private async Task UpdateUserWallet(UpdateProductsResult result)
        {
            UpdateCurrencyProductId(result);
            // Offline currency is synced before the online balances are applied, so the server
            // values are written last.
            await userWalletStore.SyncAsyncOfflineCurrency();

            if (result != null
                && result.UserWallet != null
                && result.StatusCode == ResultCode.Ok) //from user wallet
            {
                // Each wallet entry becomes a Currency using the result's product list; this
                // happens only when the status code is Ok.
                var userCurrency = result.UserWallet.Select(w => Currency.FromWallet(w, result.Products));
                userWalletStore.UpdateOnlineCurrency(userCurrency);
            }
        }

        private PurchaseTransactionResult CreatePurchaseTransaction(LocalizedProduct product, bool success,
            string message)
        {
            return new PurchaseTransactionResult(success, message);
        }

        private PurchaseTransactionResult CreatePurchaseTransaction(LocalizedProduct product, bool success)
        {
            return new PurchaseTransactionResult(success);
        }

        /// <summary>
        /// Used on the successful store purchase path to pass the helper's message and the drawn
        /// random products back to the caller.
        /// </summary>
        private PurchaseTransactionResult CreatePurchaseTransaction(LocalizedProduct product, bool success, 
            string message, IEnumerable<LocalizedProduct> purchasedRandomProducts)
        {
            return new PurchaseTransactionResult(success, message, purchasedRandomProducts);
        }
    }
}
