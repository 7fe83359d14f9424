namespace IXTADOR.IxneLio.Shared.Services.Analytics
{
    public interface IAnalyticsService
    {
        /// <summary>
        /// viewName is the analytics view name.
        /// </summary>
        void TrackView(string viewName);

        /// <summary>
        /// trackWithAC also sends the event to the app center tracker.
        /// </summary>
        void TrackEvent(string category, string action, string label, bool trackWithAC = true);
    }
}
