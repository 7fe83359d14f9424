/*
 * Reports whether the device has an active network connection, using the ConnectivityManager of
 * the context passed in at construction.
 */
using Android.App;
using Android.Content;
using Android.Net;
using IXTADOR.IxneLio.Shared.Services.Network;

namespace IXTADOR.IxneLio.Android.Services.Network
{
    public class NetworkProvider : INetworkConnectionStatusProvider
    {
        protected Context CurrentContext;

        public NetworkProvider(Context context)
        {
            CurrentContext = context;
        }

        public bool IsNetworkAvailable()
        {
            var connectivityManager = ((ConnectivityManager)CurrentContext.GetSystemService(Activity.ConnectivityService));
            var activeConnection = connectivityManager.ActiveNetworkInfo;
            // ActiveNetworkInfo is null when no network is active, and that counts as unavailable.
            return activeConnection != null && activeConnection.IsConnected;
        }
    }
}
