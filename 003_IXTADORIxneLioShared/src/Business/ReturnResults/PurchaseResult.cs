/*
 * Whether the purchase completed, returned with a status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class PurchaseResult : ServiceResult
    {
        public bool PurchaseCompleted { get; set; }
    }
}
