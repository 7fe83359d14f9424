using System;

namespace IXTADOR.IxneLio.Shared.Services.InAppBilling
{
    /// <summary>
    /// Base of the store billing errors; the message is shown to the user as it is.
    /// </summary>
    public class BillingExceptionBase : Exception
    {
        public BillingExceptionBase(string message)
            : base(message)
        {
        }
    }
}
