using System;
using Android.OS;
using IXTADOR.IxneLio.Shared.Services.InAppBilling;

namespace IXTADOR.IxneLio.Android.Services
{
    /// <summary>
    /// Maps store billing response codes to the shared exception types, so callers can catch by
    /// kind instead of comparing integers.
    /// </summary>
    public static class ExceptionConverter
    {
        /// <summary>
        /// Always returns an exception and never throws it; the caller decides whether to throw.
        /// Codes without a case, including success, fall to the default.
        /// </summary>
        public static Exception ConvertCodeToExeption(int responseCode, string message)
        {
            switch (responseCode)
            {
                // The user pressed back or canceled a dialog
                case (int)ResponseCode.UserCanceled:
                    return new UserCancelledException(message);

                // Network connection is down
                case (int)ResponseCode.ServiceUnavailable:
                    return new StoreUavailableException(message);

                // This version of the app does not support In-app Billing
                case (int)ResponseCode.BillingUnavailable:
                    return new BillingUnavailable(message);

                // Requested product is not available for purchase
                case (int)ResponseCode.ItemUnavailable:
                    return new ItemUnavailableException(message);

                // Your app is not properly signed or set up, or you are using incorrect parameters in your requests
                case (int)ResponseCode.DeveloperError:
                    return new DeveloperErrorException(message);

                // An error occurred on Google's server side that prevented success
                case (int)ResponseCode.Error:
                    return new FatalErrorException(message);

                // Failure to purchase since item is already owned
                case (int)ResponseCode.ItemAlreadyOwned:
                    return new ProductAlreadyOwnedException(message);

                // Failure to consume since item is not owned
                case (int)ResponseCode.ItemNotOwned:
                    return new UnableToConsumeProductException(message);
                default:
                    // An unrecognised code still yields an exception carrying the message, so its
                    // text is not lost.
                    return new Java.Lang.UnknownError(message);
            }
        }
    }
}
