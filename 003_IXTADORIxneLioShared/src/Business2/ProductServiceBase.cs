/*
 * Checks transaction batches and posts them to the register endpoints. ProductService builds the
 * batches and calls these methods; posting goes through BaseService's Post, CreateUrl and
 * PrepareContent. RegisterTransaction checks the caller's arguments, then fills in or checks each
 * record before serializing the list. RegisterInternalProduct checks and posts one
 * internal-product purchase with no list.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Business2
{
	public class ProductServiceBase : BaseService
	{
	    /// <summary>
	    /// Fixes the endpoint name, which RegisterTransaction checks against its allowed set.
	    /// </summary>
	    public async Task<RegisteredTransactionResult> RegisterConsumeTransaction(string userId, string transactionId, List<ConsumeTransaction> purchaseTransactions)
	    {
	        return await RegisterTransaction(userId, transactionId, purchaseTransactions, "registerconsumetransaction");
	    } 

        public async Task<RegisteredTransactionResult> RegisterPurchaseTransaction(string userId, string transactionId, List<PurchaseTransaction> purchaseTransactions)
        {
            return await RegisterTransaction(userId, transactionId, purchaseTransactions, "registerpurchasetransaction");
        }

	    /// <summary>
	    /// Works for any TransactionBase list. The endpoint must be one of the two register
	    /// services. Every check throws a plain Exception before any request is sent.
	    /// </summary>
	    public async Task<RegisteredTransactionResult> RegisterTransaction<T>(string userId,string transactionId, List<T> purchaseTransactions, string transactionService)
            where T : TransactionBase
	    {
            #region Exceptions

            if (String.IsNullOrWhiteSpace(userId))
                throw new Exception("userId must be provided");

            if (string.IsNullOrWhiteSpace(transactionId))
                throw new Exception("transactionId must be provided");

            // An empty list is rejected. Callers that build lists from caller-supplied items must
            // therefore pass at least one item.
            if (purchaseTransactions.Count < 1)
                throw new Exception("purchaseTransaction should contain at least a transaction for this method to be useful.");

            // Only this check keeps the public method from posting to an arbitrary endpoint.
            if (transactionService != "registerpurchasetransaction" && transactionService != "registerconsumetransaction")
                throw new Exception("transaction service does not exist");

            // Records are changed in place while being checked. Example: with three records where
            // the second lacks a ProductId, the first gets its defaults filled in, the loop stops
            // at the second, and the method throws.
            bool containsProducts = true;
            bool containsAllUsers = true;
            foreach (var x in purchaseTransactions)
            {
                // Runs before the product check, so a record that fails that check has still had
                // its country set to "DEFAULT".
                if (string.IsNullOrWhiteSpace(x.CountryCode))
                    x.CountryCode = "DEFAULT";

                if (String.IsNullOrWhiteSpace(x.ProductId))
                {
                    containsProducts = false;
                    break;
                }

                // A record with no user takes the caller's user and skips the match check below.
                if (String.IsNullOrWhiteSpace(x.UserId))
                {
                    x.UserId = userId;
                    continue;
                }

                // Any record naming a different user stops the loop and rejects the whole batch.
                if (x.UserId != userId)
                {
                    containsAllUsers = false;
                    break;
                }
            }

            if (!containsProducts)
                throw new Exception("each purchase transaction needs to have a productId");

            if (!containsAllUsers)
                throw new Exception("each purchase transaction needs to either be empty or have a valid user");

            #endregion

            // The list is serialized here, so the body carries it as a JSON string inside the
            // outer JSON object.
            var serializedPurchaseTransactions = Newtonsoft.Json.JsonConvert.SerializeObject(purchaseTransactions);

            // requestId is new on every call, while transactionId comes from the caller.
            var result = await Post<RegisteredTransactionResult>(CreateUrl(transactionService),PrepareContent(new {
				userId = userId,
                requestId = Guid.NewGuid().ToString(),
                transactionId = transactionId,
                purchaseTransactions = serializedPurchaseTransactions,
                apiVersion = "1.5.0"
			}));
			return result;
	    }

		/// <summary>
		/// Sends one internal-product purchase without building a transaction list. A price of 0 is
		/// accepted.
		/// </summary>
		public async Task<RegisteredTransactionResult> RegisterInternalProduct(string userId, string productId, string transactionId, int platformId,string platformUserId,int price, string countryCode = "DEFAULT")
		{
			if (String.IsNullOrWhiteSpace(productId))
				throw new Exception("productId must be provided or else it´s impossible to know what to purchase.");

			if (string.IsNullOrWhiteSpace (platformUserId))
				throw new Exception ("userId must be provided");

			if (string.IsNullOrWhiteSpace(transactionId))
				throw new Exception("transactionId must be provided");

			// Only Apple and Google platform ids are accepted.
			if (platformId != (int)PlatformUserType.Apple && platformId != (int)PlatformUserType.Google)
				throw new Exception("platform not supported");

			if (price < 0)
				throw new Exception ("paying price should be 0 or higher");


			var result = await Post<RegisteredTransactionResult>(CreateUrl("registerinternalproduct"),PrepareContent(new {
				userId = userId,
				productId = productId,
				transactionId = transactionId,
				platformId = platformId,
				platformUserId = platformUserId,
				price = price,
				countryCode = countryCode,
				apiVersion = "1.5.0"
			}));
			return result;
		}
	}
}
