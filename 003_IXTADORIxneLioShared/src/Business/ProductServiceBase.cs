/*
 * Registers purchase, consume and internal product transactions by posting payloads to named
 * custom APIs on a mobile service backend. The two typed entry points hand off to the generic
 * RegisterTransaction, which checks its arguments, normalises each transaction in place and
 * serialises the list into the payload. Bad arguments throw before any network call. Failures
 * during the call are reported only through StatusCode on the returned result, where 0 means
 * success. Each call opens and disposes its own client session.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
    using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
    using Microsoft.WindowsAzure.MobileServices;

    public class ProductServiceBase
    {
        public async Task<RegisteredTransactionResult> RegisterConsumeTransaction(string userId, string transactionId, List<ConsumeTransaction> purchaseTransactions)
        {
            var registeredTransactionResult = await this.RegisterTransaction<ConsumeTransaction>(userId, transactionId, purchaseTransactions, "registerconsumetransaction");
            return registeredTransactionResult;
        }

        public async Task<RegisteredTransactionResult> RegisterPurchaseTransaction(string userId, string transactionId, List<PurchaseTransaction> purchaseTransactions)
        {
            var registeredTransactionResult = await this.RegisterTransaction<PurchaseTransaction>(userId, transactionId, purchaseTransactions, "registerpurchasetransaction");
            return registeredTransactionResult;
        }

        /// <summary>
        /// T must derive from TransactionBase so that CountryCode, ProductId and UserId can be read
        /// and set. transactionService is used as the API name and must be one of the two values
        /// the typed entry points pass.
        /// </summary>
        public async Task<RegisteredTransactionResult> RegisterTransaction<T>(string userId, string transactionId, List<T> purchaseTransactions, string transactionService)
            where T : TransactionBase
        {
            if (string.IsNullOrWhiteSpace(userId))
            {
                throw new Exception("userId must be provided");
            }

            if (string.IsNullOrWhiteSpace(transactionId))
            {
                throw new Exception("transactionId must be provided");
            }

            if (purchaseTransactions.Count < 1)
            {
                throw new Exception("purchaseTransaction should contain at least a transaction for this method to be useful.");
            }

            if (transactionService != "registerpurchasetransaction" && transactionService != "registerconsumetransaction")
            {
                throw new Exception("transaction service does not exist");
            }

            var productHasProductId = true;
            var productHasValidUserId = true;

            // This loop changes the caller's objects. A blank CountryCode becomes "DEFAULT" and a
            // blank UserId is filled with userId. The loop stops at the first item with a blank
            // ProductId or a UserId different from userId, so items before it, and that item's
            // CountryCode, may already be changed when the exception below is thrown. Example:
            // with userId "y", item A has a blank UserId and item B has UserId "x". A gets "y",
            // then B ends the loop.
            foreach (var purchaseTransaction in purchaseTransactions)
            {
                if (string.IsNullOrWhiteSpace(purchaseTransaction.CountryCode))
                {
                    purchaseTransaction.CountryCode = "DEFAULT";
                }

                if (string.IsNullOrWhiteSpace(purchaseTransaction.ProductId))
                {
                    productHasProductId = false;
                    break;
                }

                if (string.IsNullOrWhiteSpace(purchaseTransaction.UserId))
                {
                    purchaseTransaction.UserId = userId;
                }
                else
                {
                    if (purchaseTransaction.UserId != userId)
                    {
                        productHasValidUserId = false;
                        break;
                    }
                }
            }

            if (!productHasProductId)
            {
                throw new Exception("each purchase transaction needs to have a productId");
            }

            if (!productHasValidUserId)
            {
                throw new Exception("each purchase transaction needs to either be empty or have a valid user");
            }

            var registeredTransactionResult = new RegisteredTransactionResult();

            try
            {
                // The list is first serialised to JSON text and carried as a string field inside
                // the payload, which InvokeApiAsync serialises again. operationId is a fresh Guid
                // on every call, so repeated calls with the same transactionId send different
                // operationIds.
                var serializedPurchaseTransaction = Newtonsoft.Json.JsonConvert.SerializeObject(purchaseTransactions);
                var operationInfo = new { userId = userId, operationId = Guid.NewGuid().ToString(), transactionId = transactionId, purchaseTransactions = serializedPurchaseTransaction, version = "1.4.0" };

                using (var session = MobileServiceClientSession.Create())
                {
                    // The server's response replaces the locally created result, and its
                    // StatusCode is then set to 0. If the call throws, the earlier empty result is
                    // kept and only its StatusCode is set by a catch block.
                    registeredTransactionResult = await session.MobileServiceClient.InvokeApiAsync<object, RegisteredTransactionResult>(transactionService, operationInfo, System.Net.Http.HttpMethod.Post, null);
                    registeredTransactionResult.StatusCode = 0;
                }
            }
            catch (MobileServiceInvalidOperationException)
            {
                // The specific catches come before the general one, so each kind of failure keeps
                // its own code. Unlike the video lookup, nothing is logged here.
                registeredTransactionResult.StatusCode = 6;

            }
            catch (Newtonsoft.Json.JsonException)
            {
                registeredTransactionResult.StatusCode = 20;
            }
            catch (Exception)
            {
                registeredTransactionResult.StatusCode = 5;
            }

            return registeredTransactionResult;
        }

        /// <summary>
        /// Registers a single product directly, with scalar fields instead of a transaction list.
        /// The blank check applies to platformUserId, while userId is passed through as given.
        /// countryCode defaults to "DEFAULT", matching how blank transaction country codes are
        /// filled above.
        /// </summary>
        public async Task<RegisteredTransactionResult> RegisterInternalProduct(string userId, string productId, string transactionId, int platformId, string platformUserId, int price, string countryCode = "DEFAULT")
        {
            if (string.IsNullOrWhiteSpace(productId))
            {
                throw new Exception("productId must be provided or else it´s impossible to know what to purchase.");
            }

            if (string.IsNullOrWhiteSpace(platformUserId))
            {
                throw new Exception("userId must be provided");
            }

            if (string.IsNullOrWhiteSpace(transactionId))
            {
                throw new Exception("transactionId must be provided");
            }

            // Only platformId values 1 and 2 pass. A price of 0 is accepted, and any negative
            // price throws.
            if (platformId != 1 && platformId != 2)
            {
                throw new Exception("platform not supported");
            }

            if (price < 0)
            {
                throw new Exception("paying price should be 0 or higher");
            }

            var registeredTransactionResult = new RegisteredTransactionResult();

            try
            {
                var operationInfo = new
                {
                    userId = userId,
                    productId = productId,
                    transactionId = transactionId,
                    platformId = platformId,
                    platformUserId = platformUserId,
                    price = price,
                    countryCode = countryCode,
                    version = "1.4.0"
                };

                using (var session = MobileServiceClientSession.Create())
                {
                    // Uses the same session, payload version and status-code handling as
                    // RegisterTransaction, but posts to a fixed API name.
                    registeredTransactionResult = await session.MobileServiceClient.InvokeApiAsync<object, RegisteredTransactionResult>("registerinternalproduct", operationInfo, System.Net.Http.HttpMethod.Post, null);
                    registeredTransactionResult.StatusCode = 0;
                }
            }
            catch (MobileServiceInvalidOperationException)
            {
                registeredTransactionResult.StatusCode = 6;

            }
            catch (Newtonsoft.Json.JsonException)
            {
                registeredTransactionResult.StatusCode = 20;
            }
            catch (Exception)
            {
                registeredTransactionResult.StatusCode = 5;
            }

            return registeredTransactionResult;
        }
    }
}
