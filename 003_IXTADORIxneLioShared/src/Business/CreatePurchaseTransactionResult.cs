/*
 * A service result carrying only the status code of a purchase transaction.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class CreatePurchaseTransactionResult : ServiceResult
    {
    }
}
