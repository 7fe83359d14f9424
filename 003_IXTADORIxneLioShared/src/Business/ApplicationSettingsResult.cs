/*
 * Holds no data; the constructor only runs the object base constructor.
 */
using IXTADOR.IxneLio.Shared.Business.ReturnResults;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ApplicationSettingsResult
    {

        public ApplicationSettingsResult() : base()
        {
        }

    }
}
