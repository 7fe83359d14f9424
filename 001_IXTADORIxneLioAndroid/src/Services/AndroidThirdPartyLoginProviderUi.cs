using System.Collections.Generic;
using System.Threading.Tasks;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.ViewModels;
using Xamarin.Facebook.Login;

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

        /// <summary>
        /// Opens the provider's login screen over the top activity; only Facebook has one here.
        /// The outcome reaches the callback registered by FacebookLoginService.
        /// </summary>
        public Task LoginAsync(AuthenticationProvider provider)
        {
            if (provider == AuthenticationProvider.Facebook)
            {
                LoginManager.Instance.LogInWithReadPermissions(mvxAndroidCurrentTopActivity.Activity, new List<string>() { "public_profile" });
            }

            return Task.FromResult(true);
        }
    }
}
