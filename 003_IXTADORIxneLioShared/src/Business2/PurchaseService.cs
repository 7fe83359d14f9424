/*
 * Lists the known in-app products and sends purchase records to the backend. Products is a static
 * list, so every caller sees the same nine entries. GetPurchasesAsync reads purchases through the
 * service URL. RegisterPurchaseAsync writes one purchase row to the purchase table and turns the
 * status the server returns into a completed flag.
 */
using System;
using System.Threading.Tasks;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;

namespace IXTADOR.IxneLio.Shared.Business2
{
    public class PurchaseService : BaseService
    {
        /// <summary>
        /// Describes one product. Its values can be set only inside this class.
        /// </summary>
        public class InAppPurchaseProduct
        {
            public InAppPurchaseProduct(string productId, InAppPurchaseProductCategory category)
            {
                ProductId = productId;
                Category = category;
            }
            public string ProductId { get; private set; }
            public InAppPurchaseProductCategory Category { get; private set; }
            public int Price { get; private set; }
        }

        /// <summary>
        /// Each field is added to Products below. Its id string is what the stores and the backend
        /// see.
        /// </summary>
        private static readonly InAppPurchaseProduct beginner03 = new InAppPurchaseProduct("Beginner03", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct intermediate02 = new InAppPurchaseProduct("Intermediate02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct intermediate03 = new InAppPurchaseProduct("Intermediate03", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct advanced01 = new InAppPurchaseProduct("Advanced01", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct advanced02 = new InAppPurchaseProduct("Advanced02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct expert01 = new InAppPurchaseProduct("Expert01", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct expert02 = new InAppPurchaseProduct("Expert02", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct adFreeUpgrade = new InAppPurchaseProduct("AdFreeUpgrade", InAppPurchaseProductCategory.TrainingLevel);
        private static readonly InAppPurchaseProduct noCommercial = new InAppPurchaseProduct("Purchase_NoCommercial", InAppPurchaseProductCategory.NoCommercial);

        /// <summary>
        /// Static and shared. The list itself can be changed, so a change by one caller is seen by
        /// all.
        /// </summary>
        public static readonly List<InAppPurchaseProduct> Products = new List<InAppPurchaseProduct>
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

		/// <summary>
		/// Sends no user id. The request is only the URL built for "userpurchases".
		/// </summary>
		public async Task<PurchaseResult> GetPurchasesAsync()
		{
			return await Get<PurchaseResult>(CreateUrl("userpurchases"));
		}

		/// <summary>
		/// The transaction identifier goes to the Android or the iOS field, depending on
		/// iosProductId. PointsTransactionId is sent as an empty string and InsertDate as null.
		/// </summary>
		public async Task<PurchaseResult> RegisterPurchaseAsync(string gameCenterUserId, int price, string iosProductId, string androidProductId, string transactionIdentifier)
		{
			var purchase = new Purchase{ 
				IosProductId = iosProductId,
				AndroidProductId = androidProductId,
				UserId = gameCenterUserId,
				Price = price,
				PointsTransactionId = string.Empty,
                InsertDate = null
			};

	        // Only an exact empty string selects Android. A null iosProductId stores the
	        // identifier as an iOS transaction.
	        if (iosProductId == string.Empty)
	        {
				purchase.AndroidTransactionId = transactionIdentifier;
	        }
			else
	        {
				purchase.IosTransactionId = transactionIdentifier;
	        }

			// Posts to the full table URL rather than to a service endpoint.
			var result = await Post<ServiceResult>(CreateFullUrl("table/purchase"), PrepareContent(purchase));

            // The purchase counts as completed only when the server returns status 0. Any other
            // status is passed on unchanged.
            var purchaseResult = new PurchaseResult {StatusCode = result.StatusCode, PurchaseCompleted = (result.StatusCode == 0)};
            return purchaseResult;
		}
    }
}
