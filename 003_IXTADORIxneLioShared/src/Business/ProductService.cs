/*
 * Wraps the mobile service's custom APIs for product settings, levels and purchases, and keeps a
 * last-known copy of levels and products in a cache storage. The settings calls
 * (GetApplicationSettings, UpdateProducts, GetDefaultProductSettings) all end in UseCache, which
 * saves non-empty levels and products to the cache and fills empty ones from it, so a failed or
 * empty call can still return earlier data. The purchase and consume methods turn caller items
 * into transaction lists stamped with one new GUID per call, then pass them to the base class's
 * registration methods. The settings calls report failures through StatusCode instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.Model.Product;
using IXTADOR.IxneLio.Shared.Business.Model.Transactions;
using Newtonsoft.Json;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using System.Net.Http;


namespace IXTADOR.IxneLio.Shared.Business
{
    public class ProductService : ProductServiceBase, IProductService
    {
        /// <summary>
        /// Shared by every call on this instance; UseCache reads and writes only the keys "levels"
        /// and "products".
        /// </summary>
        readonly IServiceCacheStorage storage;

        /// <summary>
        /// With useMemory true each instance gets its own MemoryServiceCache, so cached data lasts
        /// only as long as this object; with false the field stays null, the first storage call in
        /// UseCache throws, and its catch marks every result ERROR_CONTINUE_PLAYING.
        /// </summary>
        public ProductService(bool useMemory = true)
        {
            if (useMemory)
                this.storage = new MemoryServiceCache();
        }
        /// <summary>
        /// Lets several service instances share one cache, or use storage that outlives the
        /// process.
        /// </summary>
        public ProductService(IServiceCacheStorage cache)
        {
            this.storage = cache;
        }

        /// <summary>
        /// Handles levels and products separately: a non-empty list is serialized to JSON and
        /// stored, and a null or empty list is replaced by the stored JSON. For example, a reply
        /// with 3 levels and no products stores the levels and loads products from the cache.
        /// </summary>
        private async Task<UpdateProductsResult> UseCache(UpdateProductsResult result)
        {
            try
            {
                if (result.Levels == null || result.Levels.Any() == false)
                {
                    var levelCache = await this.storage.Get("levels");
                    result.Levels = JsonConvert.DeserializeObject<List<Level>>(levelCache);
                }
                else
                {
                    var set = await this.storage.Set("levels", JsonConvert.SerializeObject(result.Levels));
                }

                if (result.Products == null || result.Products.Any() == false)
                {
                    var productsCache = await this.storage.Get("products");
                    result.Products = JsonConvert.DeserializeObject<List<LocalizedProduct>>(productsCache);
                }
                else
                {
                    var set = await this.storage.Set("products", JsonConvert.SerializeObject(result.Products));
                }
            }
            catch (Exception ex)
            {
                // Overwrites any earlier status, including OK, and keeps whatever fields were
                // already filled, so a result can carry data and still say ERROR_CONTINUE_PLAYING.
                result.StatusCode = (int)StatusCode.ERROR_CONTINUE_PLAYING;
            }
            return result;
        }

        /// <summary>
        /// Retreives the enabled/disabled state of all products (Inventory wise)
        /// Also retreives the currently avaliable level information
        /// </summary>
        /// <param name="userId">User Identifier (optional)</param>
        /// <param name="countryCode">Country Code (optional)</param>
        /// <param name="getLevels">Used to toggle the return of level information (optional)</param>
        /// <returns></returns>
        public async Task<UpdateProductsResult> GetApplicationSettings(string userId = null, string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "")
        {
            UpdateProductsResult result;
            // A blank or whitespace country code is normalized here, so the query always carries a
            // country code.
            if (string.IsNullOrWhiteSpace(countryCode))
            {
                countryCode = "DEFAULT";
            }
            if (userId == null)
            {
                // A null userId becomes empty and is then left out of the query by the whitespace
                // check below.
                userId = String.Empty;
            }

            result = new UpdateProductsResult(); 
            try
            {

                // DefaultParameters comes from the base class; the keys added here are appended to
                // it for the GET query string.
                var parameters = DefaultParameters();
                parameters.Add("platformUserId", platformUserId);
                parameters.Add("countryCode", countryCode);

                if (!String.IsNullOrWhiteSpace(userId))
                {
                    parameters.Add("userId", userId);
                }

                if (getLevels)
                {
                    // The server sees this as a flag, so only the key's presence matters, not the
                    // value.
                    parameters.Add("getLevels", "getLevels");
                }


                // A session is opened and disposed for each call, not kept between calls.
                using (var service = MobileServiceClientSession.Create())
                {
                    UpdateProductsResult livePayload = await service.MobileServiceClient.InvokeApiAsync<UpdateProductsResult>("applicationsettings", HttpMethod.Get, parameters);
                    result = livePayload;

                    // OK is set on the client side once the call returns, whatever the payload
                    // holds.
                    result.StatusCode = (int)StatusCode.OK;

                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException e)
            {
                // The server rejected the call. result is still the empty object created above, so
                // UseCache will fill levels and products from the cache.
                result.StatusCode = (int)StatusCode.ERROR;
            }
            catch (Exception e)
            {
                // Any other failure, such as a network error, stops play. This catch has to follow
                // the more specific one, because C# rejects a general catch placed before a
                // derived one.
                result.StatusCode = (int)StatusCode.ERROR_STOP_PLAYING;
            }

            // Runs on both success and failure, so the cache is refreshed on success and used as
            // the fallback on errors.
            return await this.UseCache(result);
        }


        /// <summary>
        /// Retrieve the enabled/disabled state of all display products requires Userid, legacy products and the platform
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="legacyProducts"></param>
        /// <param name="platformId"></param>
        /// <param name="countryCode"></param>
        /// <param name="getLevels"></param>
        /// <returns></returns>
        public async Task<UpdateProductsResult> UpdateProducts(string userId, List<LegacyProduct> legacyProducts, int platformId, string countryCode = "DEFAULT", bool getLevels = false, string platformUserId = "", List<Inventory> internalProducts = null )
        {
            UpdateProductsResult result;

            if (legacyProducts == null)
                legacyProducts = new List<LegacyProduct>();
            if (internalProducts == null)
                internalProducts = new List<Inventory>();

            // With nothing to report, this becomes a plain settings fetch. platformUserId is not
            // forwarded, so the default empty string is sent, and the result returned has already
            // gone through UseCache.
            if (legacyProducts.Count < 1 && internalProducts.Count < 1)
            {
                    return await this.GetApplicationSettings(userId, countryCode, getLevels);
            }
            else
            {
                result = new UpdateProductsResult();
                // Preset OK so that any failure status set in the catches below replaces a known
                // value.
                result.StatusCode = (int)StatusCode.OK;
            }

            try
            {
                // The body is sent as JSON in a POST. TransactionId is a fresh GUID on each call,
                // so retries are not tied together. GetLevels stays unset unless requested.
                var messageBody = new UpdateResultMessageBody()
                {
                    LegacyProducts = legacyProducts,
                    UserId = userId,
                    CountryCode = countryCode,
                    PlatformId = platformId,
                    TransactionId = Guid.NewGuid().ToString(),
                    ApiVersion = "1.4.0",
                    PlatformUserId = platformUserId,
                    InternalProducts = internalProducts
                };
                if (getLevels)
                {
                    messageBody.GetLevels = "getLevels";
                }

                //See http://azure.microsoft.com/en-gb/documentation/articles/mobile-services-dotnet-backend-windows-store-dotnet-call-custom-api/ for details.
                using (var service = MobileServiceClientSession.Create())
                {
                    // Unlike GetApplicationSettings, no query parameters are sent, so
                    // DefaultParameters is not included here.
                    UpdateProductsResult products = await service.MobileServiceClient.InvokeApiAsync<object, UpdateProductsResult>("updateProducts", messageBody, HttpMethod.Post, null);
                    result = products;
                    result.StatusCode = (int)StatusCode.OK;

                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException e)
            {
                result.StatusCode = (int)StatusCode.ERROR;
            }
            catch (Exception e)
            {
                result.StatusCode = (int)StatusCode.ERROR_STOP_PLAYING;
            }

            // Same cache step as GetApplicationSettings, so an error result may still carry cached
            // levels and products.
            return await this.UseCache(result);
        }

        /// <summary>
        /// Get a purchase transaction ID that can be used with Google/Apple warren pace.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        /// 
        [Obsolete("This type of security will be implemented when we introduce internal products. Not needed before.", true)]
        public async Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction(string userId)
        {
            // The Obsolete attribute with error set to true makes any call to this method a
            // compile error.
            CreatePurchaseTransactionResult results;
            if (string.IsNullOrWhiteSpace(userId))
            {
                // Thrown before the try block, so a missing userId reaches the caller as an
                // exception and not as a status code.
                throw new Exception("userId must be provided");
            }
            results= new CreatePurchaseTransactionResult();
            try
            {
                var messageBody = new
                {
                    userId = userId,
                    transactionid = Guid.NewGuid().ToString(),
                    apiVersion = "1.4.0"
                };

                //See http://azure.microsoft.com/en-gb/documentation/articles/mobile-services-dotnet-backend-windows-store-dotnet-call-custom-api/ for details.
                using (var service = MobileServiceClientSession.Create())
                {
                    // Sends the body and DefaultParameters as the query string. The result does
                    // not go through UseCache.
                    CreatePurchaseTransactionResult products = await service.MobileServiceClient.InvokeApiAsync<object, CreatePurchaseTransactionResult>("createpurchasetransaction", messageBody, HttpMethod.Post, DefaultParameters());
                    results = products;
                    results.StatusCode = (int)StatusCode.OK;

                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException ex)
            {
                results.StatusCode = (int)StatusCode.ERROR;
            }
            catch (Exception ex)
            {
                results.StatusCode = (int)StatusCode.ERROR_STOP_PLAYING;
            }
            return results;
        }


        /// <summary>
        /// Register one or more transactions while messaging the Ixnelio Game Center.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="consumeTransactons"></param>
        /// <returns></returns>
        public async Task<RegisteredTransactionResult> UseConsumableProducts(string userId, int platform, IEnumerable<ConsumeTransactonItem> transactions, string countryCode = "DEFAULT")
        {
            // One GUID covers every item in the batch, so the registration sees them as one
            // transaction.
            var transactionId = Guid.NewGuid().ToString();
            var ps = new List<ConsumeTransaction>();
            // Each item keeps its own CountryCode; the countryCode parameter is not used. A null
            // transactions throws here, before any remote call.
            foreach (var t in transactions)
            {
                ps.Add(new ConsumeTransaction { ProductId = t.ProductId, CountryCode = t.CountryCode, UserId = userId, PlatformId = platform, AmountChange = t.Amount});
            }
            return await RegisterConsumeTransaction(userId, transactionId, ps);
        }

        /// <summary>
        /// Register one transaction while messaging the Ixnelio Game Center.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="consumeTransacton"></param>
        /// <returns></returns>
        public async Task<RegisteredTransactionResult> UseConsumableProduct(string userId, int platform, ConsumeTransactonItem transaction, string countryCode = "DEFAULT")
        {
            // Single-item form of UseConsumableProducts, with its own new GUID.
            var transactionId = Guid.NewGuid().ToString();

            var ps = new List<ConsumeTransaction>();
            ps.Add(new ConsumeTransaction
            {
                ProductId = transaction.ProductId,
                CountryCode = transaction.CountryCode,
                UserId = userId,
                PlatformId = platform,
                AmountChange = transaction.Amount
            });
            return await RegisterConsumeTransaction(userId, transactionId, ps);
        }



        /// <summary>
        /// Use Internal cryptocurrency currency to purchase products. 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="cryptotype"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<RegisteredTransactionResult> PurchaseInternalProduct(string userId, string productId, int platformId, string platformUserId, int price , string countryCode = "DEFAULT")
        {
            var transactionId = Guid.NewGuid().ToString();

            // Unlike the store and consume methods, countryCode is passed through, and the price
            // is given directly.
            return await RegisterInternalProduct(userId, productId, transactionId, platformId, platformUserId, price, countryCode);
        }

        public async Task<RegisteredTransactionResult> PurchaseStoreProducts(string userId, int platformId, IEnumerable<StoreTransactionItem> transactions, string countryCode = "DEFAULT")
        {
            // One GUID is shared by all store items in this call.
            var transactionId = Guid.NewGuid().ToString();

            var ps = new List<PurchaseTransaction>();
            foreach (var t in transactions)
            {
                // Copies the platform store identifiers and receipt from each item; the
                // countryCode parameter is not used.
                ps.Add(new PurchaseTransaction
                {
                    ProductId = t.ProductId,
                    CountryCode = t.CountryCode,
                    UserId = userId,
                    PlatformId = platformId,
                    Price = t.Price,
                    AndroidProductId = t.AndroidProductId,
                    IosProductId = t.IosProductId,
                    Receipt = t.Receipt
                });
            }

            return await RegisterPurchaseTransaction(userId, transactionId, ps);
        }

        public async Task<RegisteredTransactionResult> PurchaseStoreProduct(string userId, int platformId, StoreTransactionItem transaction, string countryCode ="DEFAULT")
        {
            // Same as PurchaseStoreProducts for a single item, with its own GUID.
            var transactionId = Guid.NewGuid().ToString();
            var ps = new List<PurchaseTransaction>();

            ps.Add(new PurchaseTransaction
            {
                ProductId = transaction.ProductId,
                CountryCode = transaction.CountryCode,
                UserId = userId,
                PlatformId = platformId,
                Price = transaction.Price,
                AndroidProductId = transaction.AndroidProductId,
                IosProductId = transaction.IosProductId,
                Receipt = transaction.Receipt
            });

            return await RegisterPurchaseTransaction(userId, transactionId, ps);
        }


        /// <summary>
        /// Uses the default values in the web service to give you back the default products and the levels.
        /// </summary>
        /// <returns></returns>
        public async Task<UpdateProductsResult> GetDefaultProductSettings()
        {
            // Makes no remote call. An empty result with status OK makes UseCache load both levels
            // and products from the cache; if that fails, the status becomes
            // ERROR_CONTINUE_PLAYING.
            var productResult = new UpdateProductsResult();
            productResult.StatusCode = (int)StatusCode.OK;
            return await this.UseCache(productResult);
        }

    }
}
