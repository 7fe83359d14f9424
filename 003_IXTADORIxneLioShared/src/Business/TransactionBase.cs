namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// One item of a consume or purchase transaction, sent in the purchaseTransactions list.
    /// </summary>
    public class TransactionBase
    {
        public string ProductId { get; set; }

        public string CountryCode { get; set; }

        public string UserId { get; set; }

        public int PlatformId { get; set; }
    }

    public class ConsumeTransaction : TransactionBase
    {
        public int AmountChange { get; set; }
    }

    public class PurchaseTransaction : TransactionBase
    {
        public int Price { get; set; }

        public string AndroidProductId { get; set; }

        public string IosProductId { get; set; }

        public string Receipt { get; set; }
    }
}
