/*
 * Wraps a remote product service for in-app billing: purchase registration, consumable use,
 * product sync and settings fetch all go through one Service wrapper around the injected
 * IProductService, usually tagged with the current user's id, the platform cast to int and
 * "DEFAULT". Product listings and product info are read from the local product store instead.
 * Purchase and consume calls log or swallow failures and return null. Sync and settings calls
 * instead return a result whose status code is ServerError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.ViewModels;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Extensions;
using IProductService = IXTADOR.IxneLio.Shared.Business.IProductService;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
	public class ExternalPurchasingService : IExternalPurchasingService
	{
		protected readonly IService<IProductService> productService;
		protected readonly IAuthenticationContext authenticationContext;
		protected readonly IUserProfileStore userProfileStore;
		protected readonly IProductStore productStore;
		protected readonly Platforms platform;

		public ExternalPurchasingService (IProductService productService, IAuthenticationContext authenticationContext, IUserProfileStore userProfileStore, IProductStore productStore, Platforms platform)
		{
			// The raw service is wrapped once here, and every remote call below goes through this
			// wrapper's Invoke.
			this.productService = new Service<IProductService> (productService);
			this.authenticationContext = authenticationContext;
			this.userProfileStore = userProfileStore;
			this.productStore = productStore;
			this.platform = platform;
		}

		public IEnumerable<LocalizedProduct> LocalizedProducts
		{
			// Reads the locally stored catalogue; no remote call is made.
			get { return productStore.Get(); }
		}

		public async Task<CreatePurchaseTransactionResult> CreatePurchaseTransaction (string userId)
		{
			// Unlike the other calls, this takes the user id as an argument rather than from the
			// authentication context, and its exceptions are not caught here.
			CreatePurchaseTransactionResult result = await productService.Invoke<CreatePurchaseTransactionResult> (
				s => s.CreatePurchaseTransaction (userId)
			);

			return result;
		}

		#region IProductPurchasingService implementation
		public async Task<RegisteredTransactionResult> PurchaseProduct (Product product, StoreTransactionItem transtaction)
		{
			try {
#pragma warning disable 612
				return await productService.Invoke<RegisteredTransactionResult> (
					s => s.PurchaseStoreProduct (authenticationContext.User.Id, (int)platform, transtaction, "DEFAULT")
				);
#pragma warning restore 612
			} catch (Exception ex) {
				// The failure is logged and swallowed, so callers receive null rather than an
				// exception.
				Log.Error (ex, "Error when sending purchase information to BE");
			}

			return null;
		}
			

		public async Task<RegisteredTransactionResult> ConsumeProduct (int amount, string productId)
		{
			try {
				// Without a signed-in user no remote call is made and null is returned.
				if (authenticationContext.User != null) {
#pragma warning disable 612
					return await productService.Invoke<RegisteredTransactionResult> (
						s => s.UseConsumableProduct (authenticationContext.User.Id, (int)platform, new ConsumeTransactonItem (amount, productId, string.Empty, "DEFAULT"), "DEFAULT")
					);
#pragma warning restore 612
				}
			} catch (Exception ex) {
				Log.Error (ex, "Error when consuming product");
			}

			return null;
		}

		public event EventHandler PurchaseAdded= delegate {};

		public async Task<UpdateProductsResult> UpdateProducts (IEnumerable<ProductPurchase> legacyPurchases, IEnumerable<Inventory> inventoryToSync)
		{
			// A null list is treated as empty, so the projection below yields an empty list.
			if (legacyPurchases == null) {
				legacyPurchases = new List<ProductPurchase> ();
			}
			try {
				// Each legacy purchase is reduced to its store product id paired with this
				// platform.
				List<LegacyProduct> currentLegacyPurchases = legacyPurchases.Select (l => new LegacyProduct (l.StoreProductId, platform)).ToList ();
				return await productService.Invoke<UpdateProductsResult> (s => s.UpdateProducts(authenticationContext.User.Id, currentLegacyPurchases, (int)platform, "DEFAULT", true, "Remove me when BE is ready", inventoryToSync.ToList()), null, true);
			} catch (Exception) {
				// Any exception becomes a result carrying ServerError, so callers check StatusCode
				// instead of catching.
				var result = new UpdateProductsResult ();
				result.StatusCode = Business.ReturnResults.ServiceResult.ErrorCodes.ServerError;
				return result;
			}
		}

		private Task<UpdateProductsResult> fetchSettings (IProductService s) {
			// Unlike the other calls, this works without a signed-in user by passing a null id.
			return s.GetApplicationSettings (authenticationContext.User != null ? authenticationContext.User.Id : null, "DEFAULT", true, "");
		}

		public async Task<UpdateProductsResult> GetApplicationSettings ()
		{
			try {
				return await productService.Invoke<UpdateProductsResult> (fetchSettings, null, true);
			} catch (Exception) {
				var result = new UpdateProductsResult ();
				result.StatusCode = Business.ReturnResults.ServiceResult.ErrorCodes.ServerError;
				return result;
			}
		}

		public ProductInfo GetProductInfo(string productId)
		{
			// Searches the local store by exact id; null is returned when nothing matches.
			var myProduct = productStore.Get ().FirstOrDefault (p => p.Id == productId);
			if (myProduct == null) {
				return null;
			} else {
				// Converted using the platform type from the app's system settings, not the
				// platform passed to the constructor.
				return myProduct.ToProductInfo (App.SystemSettings.PlatformType);
			}
		}
		#endregion
	}
}
