/*
 * Holds a fixed catalogue of in-app products and exchanges a user's purchase records with a mobile
 * backend. Each async method opens its own session through MobileServiceClientSession.Create and
 * disposes it in a using block. Each method reports its outcome in a PurchaseResult whose
 * StatusCode comes from ResultCode. Reading calls the custom "userpurchases" API, and registering
 * inserts a Purchase row into the backend table. Failures inside the try blocks are logged through
 * LogService with the user id and turned into status codes, so callers must check StatusCode and
 * PurchaseCompleted instead of relying on exceptions.
 */
using IXTADOR.IxneLio.Shared.Business.GameCenter.Connection;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Service
{
    public class PurchaseService
    {
        /// <summary>
        /// Product descriptor that cannot be changed from outside, because every property has a
        /// private setter and is filled only by the constructor.
        /// </summary>
        public class InAppPurchaseProduct
        {
            /// <summary>
            /// The app store product id
            /// </summary>
            public string ProductId { get; private set; }

            /// <summary>
            /// The category this in-app product belongs to
            /// </summary>
            public InAppPurchaseProductCategory Category { get; private set; }

            /// <summary>
            /// The price of the product (in coins)
            /// </summary>
            public int Price { get; private set; }

            /// <summary>
            /// Only the id and category are assigned here, so Price keeps its default of 0 for
            /// every catalogue entry built below.
            /// </summary>
            public InAppPurchaseProduct(string productId, InAppPurchaseProductCategory category)
	        {
                ProductId = productId;
                Category = category;
	        }
        }

        private static readonly PurchaseService.InAppPurchaseProduct beginner03 = new PurchaseService.InAppPurchaseProduct("Beginner03", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct intermediate02 = new PurchaseService.InAppPurchaseProduct("Intermediate02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct intermediate03 = new PurchaseService.InAppPurchaseProduct("Intermediate03", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct advanced01 = new PurchaseService.InAppPurchaseProduct("Advanced01", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct advanced02 = new PurchaseService.InAppPurchaseProduct("Advanced02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct expert01 = new PurchaseService.InAppPurchaseProduct("Expert01", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct expert02 = new PurchaseService.InAppPurchaseProduct("Expert02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly PurchaseService.InAppPurchaseProduct adFreeUpgrade = new PurchaseService.InAppPurchaseProduct("AdFreeUpgrade", InAppPurchaseProductCategory.TrainingLevel);

        private static readonly PurchaseService.InAppPurchaseProduct noCommercial = new PurchaseService.InAppPurchaseProduct("Purchase_NoCommercial", InAppPurchaseProductCategory.NoCommercial);

        /// <summary>
        /// The readonly modifier stops the field from being reassigned, but the List itself can
        /// still be modified by any caller. Entries appear in the order listed.
        /// </summary>
        public static readonly List<PurchaseService.InAppPurchaseProduct> Products = new List<PurchaseService.InAppPurchaseProduct>
        {
            beginner03,
            intermediate02,
            intermediate03,
            advanced01,
            advanced02,
            expert01,
            expert02,
            adFreeUpgrade,
            noCommercial
        };

        public async Task<PurchaseResult> GetPurchasesAsync(string gameCenterUserId)
        {
            // Created up front so the catch blocks always have an object on which to set an error
            // code.
            PurchaseResult purchaseResult = new PurchaseResult();

            try
            {
                // The session lives only for this call and is disposed even when the API call
                // throws.
                using (IMobileServiceClientSession session = MobileServiceClientSession.Create())
                {
                    Dictionary<string, string> myDictionary = new Dictionary<string, string>();
                    // The single "userId" entry is sent as a query-string parameter of the GET
                    // request.
                    myDictionary.Add("userId", gameCenterUserId);
                    PurchaseResult returnResult = await session.MobileServiceClient.InvokeApiAsync<PurchaseResult>("userpurchases", HttpMethod.Get, myDictionary);
                    // Replaces the empty result with the deserialised server response, so every
                    // field except StatusCode comes from the backend.
                    purchaseResult = returnResult;
                    // The status is forced to 0 whatever the server sent. If the API returned
                    // null, this line throws a NullReferenceException. The general catch then logs
                    // it and sets GeneralError on the original empty result.
                    purchaseResult.StatusCode = 0;
                }
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException mobileServiceInvalidOperationException)
            {
                // This more specific catch must come before the catch for Exception, because C#
                // rejects a specific catch that follows a general one.
                LogService logService = new LogService();
                logService.Log("Could not get purchases. Mobile services error.", mobileServiceInvalidOperationException, LogService.LogType.Error, gameCenterUserId);
                purchaseResult.StatusCode = (short)ResultCode.MobileServiceError;
            }
            catch (Exception ex)
            {
                LogService logService = new LogService();
                logService.Log("Could not get purchases. General error.", ex, LogService.LogType.Error, gameCenterUserId);
                purchaseResult.StatusCode = (short)ResultCode.GeneralError;
            }

            return purchaseResult;
        }

        /// <summary>
        /// Registers an iOS purchase and stores both platform product ids. The transaction
        /// identifier is saved as IosTransactionId, and PointsTransactionId is left empty.
        /// </summary>
        public async Task<PurchaseResult> RegisterPurchaseAsync(string gameCenterUserId, int price, string iosProductId, string androidProductId, string transactionIdentifier)
        {
            PurchaseResult purchaseResult = new PurchaseResult();

            try
            {
                using (IMobileServiceClientSession session = MobileServiceClientSession.Create())
                {
                    Purchase purchase = new Purchase
                    {
                        IosProductId = iosProductId,
                        AndroidProductId = androidProductId,
                        UserId = gameCenterUserId,
                        Price = price,
                        PointsTransactionId = string.Empty,
                        IosTransactionId = transactionIdentifier
                    };

                    var table = session.MobileServiceClient.GetTable<Purchase>();
                    // PurchaseCompleted is set only after the insert returns without throwing.
                    await table.InsertAsync(purchase);

                    purchaseResult.PurchaseCompleted = true;
                    purchaseResult.StatusCode = (short)ResultCode.OK;
                }
            }
            catch (Exception ex)
            {
                LogService logService = new LogService();
                logService.Log("Could not purchase ios product. General error.", ex, LogService.LogType.Error, gameCenterUserId);
                purchaseResult.PurchaseCompleted = false;
                // Every failure here, whatever its exception type, is reported as
                // MobileServiceError rather than GeneralError.
                purchaseResult.StatusCode = (short)ResultCode.MobileServiceError;
            }

            return purchaseResult;
        }

        /// <summary>
        /// Android counterpart of RegisterPurchaseAsync. It stores only the Android product id and
        /// the AndroidTransactionId, and it maps backend HTTP errors to specific status codes.
        /// </summary>
        public async Task<PurchaseResult> RegisterAndroidPurchaseAsync(string gameCenterUserId, int price, string androidProductId, string transactionIdentifier)
        {
            PurchaseResult purchaseResult = new PurchaseResult();

            try
            {
                // The record is built before a session is opened, so the session covers only the
                // table insert.
                Purchase purchase = new Purchase
                {
                    AndroidProductId = androidProductId,
                    UserId = gameCenterUserId,
                    Price = price,
                    PointsTransactionId = string.Empty,
                    AndroidTransactionId = transactionIdentifier
                };

                // The session is disposed before the success flags are set below.
                using (IMobileServiceClientSession session = MobileServiceClientSession.Create())
                {
                    var table = session.MobileServiceClient.GetTable<Purchase>();
                    await table.InsertAsync(purchase);
                }

                purchaseResult.PurchaseCompleted = true;
                purchaseResult.StatusCode = (short)ResultCode.OK;
            }
            catch (Microsoft.WindowsAzure.MobileServices.MobileServiceInvalidOperationException mobileServiceException)
            {
                // The backend's HTTP status selects the code. For example, an insert rejected with
                // 400 becomes NotEnoughCoins, a 500 becomes ServerError, and any other status,
                // such as 409, becomes MobileServiceError.
                if (mobileServiceException.Response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    purchaseResult.StatusCode = (short)ResultCode.NotEnoughCoins;
                }
                else if (mobileServiceException.Response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                {
                    purchaseResult.StatusCode = (short)ResultCode.ServerError;
                }
                else
                {
                    purchaseResult.StatusCode = (short)ResultCode.MobileServiceError;
                }

                // Set once after the branch, because the purchase failed whichever code was
                // chosen.
                purchaseResult.PurchaseCompleted = false;

                LogService logService = new LogService();
                logService.Log("Could not purchase android product. Mobile services error", mobileServiceException, LogService.LogType.Error, gameCenterUserId);
            }
            catch (Exception ex)
            {
                LogService logService = new LogService();
                logService.Log("Could not purchase android product. General error.", ex, LogService.LogType.Error, gameCenterUserId);
                // Errors other than mobile-service errors, such as a failure to create the
                // session, end here with GeneralError.
                purchaseResult.PurchaseCompleted = false;
                purchaseResult.StatusCode = (short)ResultCode.GeneralError;
            }

            return purchaseResult;
        }
    }
}
