/*
 * Contract for an analytics hook on creation and for tracking purchase events with an integer
 * price and a currency.
 */
namespace IXTADOR.IxneLio.Shared.Services.Analytics
{
    public interface IAppsFlyerService
    {
        void OnCreated();

        void TrackPurchaseEvent(string id, string contentType, int price, string currency);
    }
}
