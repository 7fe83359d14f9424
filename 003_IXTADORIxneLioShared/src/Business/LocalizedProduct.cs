/*
 * The JsonProperty names map these fields to camel-case JSON keys when Json.NET reads or writes
 * them.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// A product with its price for the user's country.
    /// </summary>
    public class LocalizedProduct : Product
    {
        /// <summary>
        /// Price is an int, so it holds no fractional part.
        /// </summary>
        [JsonProperty(PropertyName = "price")]
        public int Price { get; set; }

        [JsonProperty(PropertyName = "currencyProductId")]
        public string CurrencyProductId { get; set; }

        [JsonProperty(PropertyName = "androidProductId")]
        public string AndroidProductId { get; set; }

        [JsonProperty(PropertyName = "iosProductId")]
        public string IosProductId { get; set; }
    }
}
