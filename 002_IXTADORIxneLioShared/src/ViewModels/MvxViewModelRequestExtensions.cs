/*
 * Tells whether a navigation request carries a "viewModelId" parameter, and treats a request with
 * no parameter dictionary as not an alert.
 */
using Cirrious.MvvmCross.ViewModels;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public static class MvxViewModelRequestExtensions
    {
        public static bool IsAlertRequest(this MvxViewModelRequest request)
        {
            if (request.ParameterValues == null)
                return false;
            return request.ParameterValues.ContainsKey("viewModelId");
        }
    }
}
