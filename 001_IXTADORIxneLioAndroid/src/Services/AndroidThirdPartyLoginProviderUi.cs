using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Services
{
    internal class AndroidThirdPartyLoginProviderUi : IThirdPartyLoginProviderUi
    {
        private readonly IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity;

        /// <summary>
        /// The provider answers with whichever activity is currently on top, so keeping it here
        /// does not pin one activity.
        /// </summary>
        public AndroidThirdPartyLoginProviderUi(IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity)
        {
            this.mvxAndroidCurrentTopActivity = mvxAndroidCurrentTopActivity;
        }
    }
}
