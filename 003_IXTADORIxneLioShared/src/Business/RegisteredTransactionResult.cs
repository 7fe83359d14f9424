/*
 * Reports the outcome of registering store transactions: an error text, an integer balance and a
 * list of transaction results, serialized under lower-case JSON keys.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class RegisteredTransactionResult : ServiceResult
    {

        public RegisteredTransactionResult() : base()
        {
            // Defaults avoid nulls: empty error, zero balance, empty list.
            Error = "";
            Balance = 0;
            PurchaseTransactionResults = new List<TransactionResult>();
        }

        [JsonProperty(PropertyName = "error")]
        public string Error { get; set; }

        [JsonProperty(PropertyName = "balance")]
        public int Balance { get; set; }

        [JsonProperty(PropertyName = "transactions")]
        public List<TransactionResult> PurchaseTransactionResults { get; set; }
    }
}
