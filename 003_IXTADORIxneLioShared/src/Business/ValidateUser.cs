using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    /// <summary>
    /// Whether an e-mail address or nickname can still be taken.
    /// </summary>
    public class ValidateUser : ServiceResult
    {
        public bool isValid { get; set; }
    }
}
