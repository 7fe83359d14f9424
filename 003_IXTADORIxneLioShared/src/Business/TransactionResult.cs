/*
 * Holds a transaction id, product id and token id as strings, read and written by Json.NET under
 * camel-case keys.
 */
using Newtonsoft.Json;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class TransactionResult
    {


        [JsonProperty(PropertyName = "transactionId")]
        public string TransactionId { get; set; }

        [JsonProperty(PropertyName = "productId")]
        public string ProductId { get; set; }

        [JsonProperty(PropertyName = "tokenId")]
        public string TokenId { get; set; }
    }
}
