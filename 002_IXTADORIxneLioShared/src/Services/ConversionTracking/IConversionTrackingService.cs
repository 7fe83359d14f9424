/*
 * Contract for conversion events: registration, finished launch and an in-app purchase with a
 * string price.
 */
namespace IXTADOR.IxneLio.Shared.Services.ConversionTracking
{
    public interface IConversionTrackingService
    {
        void Registered();
        void FinishedLaunching();
        void InAppPurchase(string price);
    }
}
