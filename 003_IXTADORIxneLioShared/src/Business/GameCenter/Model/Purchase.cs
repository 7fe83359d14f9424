/*
 * A purchase row: the buyer, the price, the store product and transaction ids for iOS and Android,
 * and the linked points transaction.
 */
using System;

namespace IXTADOR.IxneLio.Shared.Business.GameCenter.Model
{
    public class Purchase : BaseModel
    {
        public string UserId { get; set; }

        public int Price { get; set; }

        public string IosProductId { get; set; }

        public string AndroidProductId { get; set; }

        public string IosTransactionId { get; set; }

        public string AndroidTransactionId { get; set; }

        public string PointsTransactionId { get; set; }

        /// <summary>
        /// Nullable, so an unset insert date stays null.
        /// </summary>
        public DateTime? InsertDate { get; set; }
    }
}
