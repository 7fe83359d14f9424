using Android.Content;
using Android.App;

namespace IXTADOR.IxneLio.Android.Services
{
	/// <summary>
	/// Interface.
	/// </summary>
	public interface IGooglePlayBillingService
    {
        /// <summary>
        /// Purchases the completed.
        /// </summary>
        /// <param name="requestCode">Request code.</param>
        /// <param name="resultCode">Result code.</param>
        /// <param name="data">Data.</param>
        void PurchaseCompleted(
            int requestCode, 
            Result resultCode, 
            Intent data);

        /// <summary>
        /// Unbinds the services.
        /// </summary>
        void UnbindServices();
    }
}
