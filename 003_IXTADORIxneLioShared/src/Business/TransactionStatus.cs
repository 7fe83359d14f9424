/*
 * Token and transaction steps carry values one to five, while Default is zero, the enum's default.
 */
namespace IXTADOR.IxneLio.Shared.Business
{
    public enum TransactionStatus
    {
        TokenRequested = 1,
        TokenIssued = 2,
        TransactionStarted = 3,
        TransactionCompleted = 4,
        TokenConsumed = 5,
        Default = 0
    }
}
