/*
 * Client for the product and transaction endpoints. ProductService posts settings and product
 * updates through helpers inherited from BaseService. Each settings or update response passes
 * through UseCache, which keeps the last non-empty level and product lists in a key-value cache
 * and fills empty ones from it. Purchase and consume methods turn their items into transaction
 * records, give each call a new GUID as transaction id, and hand them to ProductServiceBase for
 * checking and posting. UpdateResultMessageBody is the request body that UpdateProducts posts.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using Newtonsoft.Json;
using System.Linq;

namespace IXTADOR.IxneLio.Shared.Business2
{
	/// <summary>
	/// Implements this namespace's IProductService and Business.IProductService. The older
	/// interface's GetApplicationSettings is implemented explicitly below, so it is reachable only
	/// through that interface type.
	/// </summary>
	public class ProductService : ProductServiceBase, IProductService, Business.IProductService
	{
		/// <summary>
		/// Holds the cache shared by every UseCache call on this instance. It is set only in the
		/// constructor.
		/// </summary>
		readonly IServiceCacheStorage storage;

		/// <summary>
		/// With the default true, the instance gets its own MemoryServiceCache, so cached data is
		/// not shared with other instances.
		/// </summary>
		public ProductService(bool useMemory = true)
		{
			if (useMemory)
				storage = new MemoryServiceCache();
		}
		/// <summary>
		/// Mutates and returns the same result object. On success it sets StatusCode to 0 and
		/// replaces whatever status the server sent, and any exception inside the block gives
		/// status 20. Example: a response with 5 levels and an empty product list stores the levels
		/// under "levels" and loads products from "products".
		/// </summary>
		async Task<UpdateProductsResult> UseCache (UpdateProductsResult result)
		{
			try
			{
				string json;
				// Null and empty lists are both treated as missing, so an empty server list never
				// overwrites the cached copy.
				if(result.Levels == null ||  !result.Levels.Any())
				{
					json = await storage.Get("levels");
					result.Levels = JsonConvert.DeserializeObject<List<Level>>(json);
				}else{
					await storage.Set("levels",JsonConvert.SerializeObject(result.Levels));
				}
				if(result.Products == null ||  !result.Products.Any())
				{
					json = await storage.Get ("products");
					result.Products = JsonConvert.DeserializeObject<List<LocalizedProduct>>(json);
				}else{
					await storage.Set("products",JsonConvert.SerializeObject(result.Products));
				}

				// Reached only when both lists were resolved, either read from the cache or
				// written to it.
				result.StatusCode = 0;
			}catch(Exception)
			{
				// Covers failures of the cache calls and of JSON parsing, including a cache key
				// with no stored data yet.
				result.StatusCode = 20;
			}
			return result;
		}
		/// <summary>
		/// A blank or whitespace countryCode is sent as "DEFAULT". Levels are asked for by sending
		/// the literal string "getLevels", or null when not wanted.
		/// </summary>
		public async Task<UpdateProductsResult> GetApplicationSettings(string countryCode = "DEFAULT",bool getLevels = false,string platformUserId = "")
		{
			var result = await Post<UpdateProductsResult>(CreateUrl("applicationsettings"), PrepareContent(new {
				countryCode = string.IsNullOrWhiteSpace(countryCode)? "DEFAULT" : countryCode,
				platformUserId = platformUserId,
				getLevels = (getLevels)? "getLevels" : null
			}));
			return await UseCache(result);
		}

		// The user is known from the auth token here, so userId is not sent.
		Task<UpdateProductsResult> Business.IProductService.GetApplicationSettings(string userId, string countryCode, bool getLevels, string platformUserId)
		{
			return this.GetApplicationSettings(countryCode, getLevels, platformUserId);
		}

		/// <summary>
		/// Null product lists are treated as empty. When at least one list has items, an update is
		/// posted with a fresh transaction id. The response goes through UseCache just like a
		/// settings response.
		/// </summary>
		public async Task<UpdateProductsResult> UpdateProducts(string userId,List<LegacyProduct> legacyProducts, int platformId, string countryCode = "DEFAULT",bool getLevels = false,string platformUserId = "", List<Inventory> internalProducts = null)
		{
		    if (legacyProducts == null)
                legacyProducts = new List<LegacyProduct>();

            if (internalProducts == null)
                internalProducts = new List<Inventory>();

		    // With nothing to update, no update request is sent and the plain settings call is
		    // used instead.
		    if (legacyProducts.Count < 1 && internalProducts.Count < 1)
				return await this.GetApplicationSettings (countryCode, getLevels);

			var body = new UpdateResultMessageBody{
				LegacyProducts = legacyProducts,
				UserId = userId,
				CountryCode = countryCode,
				PlatformId = platformId,
				TransactionId = Guid.NewGuid().ToString(),
				ApiVersion = "1.5.0",
				PlatformUserId = platformUserId,
				InternalProducts = internalProducts
			};
			// Left null otherwise, so the JsonProperty settings on UpdateResultMessageBody omit
			// the field when it is serialized with Json.NET.
			if (getLevels) {
				body.GetLevels = "getLevels";
			}

			var result = await Post<UpdateProductsResult> (CreateUrl ("updateproducts"), PrepareContent<UpdateResultMessageBody> (body));
			// UseCache changes result in place, so its return value is not needed here.
			await UseCache (result);
			return result;
		}

		/// <summary>
		/// Marked obsolete with error set to true, so any code that calls this method fails to
		/// compile.
		/// </summary>
		[Obsolete("This type of security will be implemented when we introduce internal products. Not needed before.",true)]
		public async Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction(string userId) 
		{
			if (string.IsNullOrWhiteSpace (userId))
				throw new Exception ("userId must be provided");

			return await Post<CreatePurchaseTransactionResult> (CreateUrl ("createpurchasetransaction"), PrepareContent (new {
				userId = userId,
				transactionId = Guid.NewGuid().ToString(),
				apiVersion = "1.5.0"
			}));
		}

		/// <summary>
		/// All items share one transaction id and become one consume batch.
		/// RegisterConsumeTransaction rejects an empty sequence.
		/// </summary>
		public async Task<RegisteredTransactionResult> UseConsumableProducts(string userId,int platform,IEnumerable<ConsumeTransactonItem> transactions, string countryCode = "DEFAULT") 
		{
			var transactionId = Guid.NewGuid ().ToString ();
			var purchaseTransactions = new List<ConsumeTransaction>();
			foreach (var transaction in transactions) {
				purchaseTransactions.Add(new ConsumeTransaction{
					ProductId = transaction.ProductId,
					CountryCode = transaction.CountryCode,
					UserId = userId,
					PlatformId = platform,
					AmountChange = transaction.Amount,
				});
			}
			return await this.RegisterConsumeTransaction (userId,transactionId,purchaseTransactions);
		}

		/// <summary>
		/// Single-item form of UseConsumableProducts. It builds the same one-element batch with its
		/// own transaction id.
		/// </summary>
		public async Task<RegisteredTransactionResult> UseConsumableProduct (string userId, int platform, ConsumeTransactonItem transaction, string countryCode = "DEFAULT")
		{
			var transactionId = Guid.NewGuid ().ToString ();
			var purchaseTransactions = new List<ConsumeTransaction>();

			purchaseTransactions.Add(new ConsumeTransaction{
				ProductId = transaction.ProductId,
				CountryCode = transaction.CountryCode,
				UserId = userId,
				PlatformId = platform,
				AmountChange = transaction.Amount,
			});
			return await this.RegisterConsumeTransaction (userId,transactionId,purchaseTransactions);
		}

		/// <summary>
		/// Generates the transaction id. All other checks happen in RegisterInternalProduct.
		/// </summary>
		public async Task<RegisteredTransactionResult> PurchaseInternalProduct (string userId, string productId, int platformId, string platformUserId, int price, string countryCode = "DEFAULT")
		{
			var transactionId = Guid.NewGuid ().ToString ();

			return await this.RegisterInternalProduct (userId,productId,transactionId,platformId,platformUserId,price,countryCode);
		}

		/// <summary>
		/// Copies store data, receipts included, into one purchase record per item. The records
		/// share a transaction id.
		/// </summary>
		public async Task<RegisteredTransactionResult> PurchaseStoreProducts(string userId,int platformId,IEnumerable<StoreTransactionItem> transactions, string countryCode = "DEFAULT") 
		{
			var transactionId = Guid.NewGuid ().ToString ();
			var purchaseTransactions = new List<PurchaseTransaction>();
			foreach (var transaction in transactions) {
				purchaseTransactions.Add(new PurchaseTransaction{
					ProductId = transaction.ProductId,
					CountryCode = transaction.CountryCode,
					UserId = userId,
					PlatformId = platformId,
					Price = transaction.Price,
					AndroidProductId = transaction.AndroidProductId,
					IosProductId = transaction.IosProductId,
					Receipt = transaction.Receipt
				});
			}
			return await this.RegisterPurchaseTransaction (userId,transactionId,purchaseTransactions);
		}

		/// <summary>
		/// Single-item form of PurchaseStoreProducts.
		/// </summary>
		public async Task<RegisteredTransactionResult> PurchaseStoreProduct(string userId,int platformId,StoreTransactionItem transaction,string countryCode = "DEFAULT")
		{
			var transactionId = Guid.NewGuid ().ToString ();
			var purchaseTransactions = new List<PurchaseTransaction>{new PurchaseTransaction{
				ProductId = transaction.ProductId,
				CountryCode = transaction.CountryCode,
				UserId = userId,
				PlatformId = platformId,
				Price = transaction.Price,
				AndroidProductId = transaction.AndroidProductId,
				IosProductId = transaction.IosProductId,
				Receipt = transaction.Receipt
			}};
			return await this.RegisterPurchaseTransaction (userId,transactionId,purchaseTransactions);
		}

        /// <summary>
        /// Makes no network call. The result starts with no levels and no products, so UseCache
        /// reads both from the cache and writes nothing.
        /// </summary>
        public async Task<UpdateProductsResult> GetDefaultProductSettings()
        {
            var result = new UpdateProductsResult { StatusCode = 0};
            await UseCache(result);
            return result;
        }
    }

    /// <summary>
    /// Request body for the update products call. With Json.NET, the attributes give camel-case
    /// field names and drop null members. PlatformId is an int and can never be null, so it is
    /// always written.
    /// </summary>
    public class UpdateResultMessageBody
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "userId")]
        public string UserId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "countryCode")]
        public string CountryCode;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "platformId")]
        public int PlatformId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "transactionId")]
        public string TransactionId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "getLevels")]
        public string GetLevels;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "apiVersion")]
        public string ApiVersion;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "platformUserId")]
        public string PlatformUserId;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "legacyProducts")]
        public IEnumerable<LegacyProduct> LegacyProducts { get; set; }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore, PropertyName = "internalProducts")]
        public IEnumerable<Inventory> InternalProducts { get; set; }
    }
}
