/*
 * The Twitter profile address, returned with a status code.
 */
namespace IXTADOR.IxneLio.Shared.Business.ReturnResults
{
    public class TwitterProfileResult : ServiceResult
    {
        public string TwitterProfileUrl { get; set; }
    }
}
