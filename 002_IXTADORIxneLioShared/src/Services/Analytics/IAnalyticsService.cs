namespace IXTADOR.IxneLio.Shared.Services.Analytics
{
    public interface IAnalyticsService
    {
        /// <summary>
        /// viewName is the analytics view name.
        /// </summary>
        void TrackView(string viewName);

        void TrackEvent(string category, string action, string label);
    }
}
