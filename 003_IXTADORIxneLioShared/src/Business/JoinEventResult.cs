/*
 * Whether joining an event registered the user, with a status code.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class JoinEventResult : ServiceResult
    {
        public bool Registered { get; set; }
    }
}
