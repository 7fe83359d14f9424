/*
 * Result of a purchase: a success flag, a message, and any products picked at random for a bundle.
 * Setters are protected, so only this class and its subclasses change the values after
 * construction.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Business;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    public class PurchaseTransactionResult
    {
        public bool Success { get; protected set; }
        public string ResultMessage { get; protected set; }

        /// <summary>
        /// Starts as an empty list, so the one- and two-argument constructors leave it non-null.
        /// The three-argument constructor replaces it with whatever is passed, null included.
        /// </summary>
        IEnumerable<LocalizedProduct> purchasedRandomProducts = new List<LocalizedProduct>();

        public IEnumerable<LocalizedProduct> PurchasedRandomProducts
        {
            get { return this.purchasedRandomProducts; }
            protected set { this.purchasedRandomProducts = value; }
        }

        public PurchaseTransactionResult(bool success, string message)
        {
            this.Success = success;
            this.ResultMessage = message;
        }

        public PurchaseTransactionResult(bool success, string message, IEnumerable<LocalizedProduct> randomProducts)
        {
            this.Success = success;
            this.ResultMessage = message;
            this.purchasedRandomProducts = randomProducts;
        }

        /// <summary>
        /// ResultMessage stays null here.
        /// </summary>
        public PurchaseTransactionResult(bool success)
        {
            this.Success = success;
        }

    }
}
