/*
 * Carries the body of an update-result message as a Newtonsoft.Json contract: user, country,
 * platform and transaction identifiers plus two product collections, each mapped to a camelCase
 * JSON key. When serialized, null members are left out of the output.
 */
using IXTADOR.IxneLio.Shared.Business;
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UpdateResultMessageBody
    {

        [JsonProperty(PropertyName = "userId", NullValueHandling = NullValueHandling.Ignore)]
        public string UserId;

        [JsonProperty(PropertyName = "countryCode", NullValueHandling = NullValueHandling.Ignore)]
        public string CountryCode;

        /// <summary>
        /// PlatformId is a non-nullable int, so the Ignore setting never drops it: an unset value
        /// is written as 0.
        /// </summary>
        [JsonProperty(PropertyName = "platformId", NullValueHandling = NullValueHandling.Ignore)]
        public int PlatformId;

        [JsonProperty(PropertyName = "transactionId", NullValueHandling = NullValueHandling.Ignore)]
        public string TransactionId;

        /// <summary>
        /// Newtonsoft skips this private field because it has no JsonProperty attribute, so the
        /// collection is read and written only through LegacyProducts.
        /// </summary>
        private System.Collections.Generic.IEnumerable<LegacyProduct> legacyProducts;

        [JsonProperty(PropertyName = "legacyProducts", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IEnumerable<LegacyProduct> LegacyProducts
        {
            get { return legacyProducts; }
            set { legacyProducts = value; }
        }

        private System.Collections.Generic.IEnumerable<Inventory> internalProducts;

        [JsonProperty(PropertyName = "internalProducts", NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.IEnumerable<Inventory> InternalProducts
        {
            get { return internalProducts; }
            set { internalProducts = value; }
        }

        /// <summary>
        /// Although the name sounds like an action, this is a plain string value serialized under
        /// the "getLevels" key.
        /// </summary>
        [JsonProperty(PropertyName = "getLevels", NullValueHandling = NullValueHandling.Ignore)]
        public string GetLevels;

        [JsonProperty(PropertyName = "apiVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string ApiVersion;

        /// <summary>
        /// As with the other string members, it is omitted when null and stays null if its key is
        /// absent on read.
        /// </summary>
        [JsonProperty(PropertyName = "platformUserId", NullValueHandling = NullValueHandling.Ignore)]
        public string PlatformUserId;
    }
}
