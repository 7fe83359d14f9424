/*
 * Defines two immutable request items: one asks to consume an amount of a product, the other
 * describes a store purchase with its receipt. Both default the country code to DEFAULT and set
 * every field once in the constructor.
 */
using System;


namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Item that goes into the async request with the intention to consume it
    /// </summary>
    public class ConsumeTransactonItem
    {
        public readonly int Amount;
        public readonly string ProductId;
        public readonly string Metadata;

        public readonly string CountryCode;

        /// <summary>
        /// Metadata defaults to an empty string. No argument is checked, so a null productId is
        /// stored as given.
        /// </summary>
        public ConsumeTransactonItem(int amount, string productId, string metaData = "", string countryCode = "DEFAULT")
        {
            Amount = amount;
            ProductId = productId;
            Metadata = metaData;
            CountryCode = countryCode;
        }
    }

    /// <summary>
    /// Item that describes the store transaction made by the user when purchasing a product
    /// </summary>
    public class StoreTransactionItem
    {
        public readonly string ProductId;
        public readonly string Receipt;
        public readonly string CountryCode;
        public readonly string AndroidProductId;
        public readonly string IosProductId;
        public readonly int Price;

        public StoreTransactionItem(string productId, string receipt, string androidProductId = null, string iosProductId = null, string countryCode = "DEFAULT", int price = 0)
        {
            // Throws unless at least one platform id holds non-whitespace text. Both ids may be
            // set, and Price defaults to 0.
            if (string.IsNullOrWhiteSpace(androidProductId) && string.IsNullOrWhiteSpace(iosProductId))
                throw new Exception($"either android or iOS productId must be provided");
            
            ProductId = productId;
            Receipt = receipt;
            CountryCode = countryCode;
            AndroidProductId = androidProductId;
            IosProductId = iosProductId;
            Price = price;
        }
    }
}
