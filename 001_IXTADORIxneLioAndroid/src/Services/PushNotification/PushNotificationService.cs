/*
 * Starts GCM registration for the device when the store holds no registration. The result arrives
 * later in PushHandlerService, which saves it to the same IDeviceRegistrationStore. Separately,
 * MoveToNotificationSettings opens this app's notification settings, choosing the settings action
 * by Android API level. Both methods resolve the current top activity from MvvmCross at call time.
 */
using System.Linq;
using Android.Content;
using Android.Net;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Gcm.Client;
using IXTADOR.IxneLio.Shared.Services.PushNotification;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Services.PushNotification
{
    /// <summary>
    ///     Service to handle the Google Cloud Messaging (GCM) push
    ///     notification registration for a device
    /// </summary>
    public class PushNotificationService : IPushNotificationService
    {
        private readonly IDeviceRegistrationStore deviceRegistrationStore;
        private readonly IAuthenticationContext authenticationContext;

        public PushNotificationService(IDeviceRegistrationStore deviceRegistrationStore, IAuthenticationContext authenticationContext)
        {
            this.deviceRegistrationStore = deviceRegistrationStore;
            this.authenticationContext = authenticationContext;
        }

        /// <summary>
        ///     Updates the device registration.
        /// </summary>
        public void UpdateDeviceRegistration()
        {
            var currentTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = currentTopActivity.Activity;
            var registration = deviceRegistrationStore.GetDeviceRegistration();
            // Registration is attempted only when there is a foreground activity and no stored
            // registration. While the server call in OnRegistered has not yet stored a result,
            // each call registers again.
            if (activity != null && registration == null)
            {
                // The device and manifest checks run before Register. Register uses the same
                // sender ids as PushHandlerService.
                GcmClient.CheckDevice(activity);
                GcmClient.CheckManifest(activity);
                GcmClient.Register(activity, PushNotificationBroadcastReceiver.GetSenderIds().ToArray());
            }
        }

        /// <summary>
        ///     Moves to notification settings.
        /// </summary>
        public void MoveToNotificationSettings()
        {
            var currentTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = currentTopActivity.Activity;
            if (activity == null)
            {
                return;
            }

            var applicationContext = activity.ApplicationContext;
            var packageName = applicationContext.PackageName;
            var intent = new Intent();

            // API 25 and up read the package from the standard APP_PACKAGE extra.
            if ((int) Build.VERSION.SdkInt >= 25)
            {
                // Android 7.1 and above
                intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                intent.PutExtra("android.provider.extra.APP_PACKAGE", packageName);
            }
            else if ((int) Build.VERSION.SdkInt >= 21)
            {
                // Android 5.x
                intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                // API 21 to 24 read the package name and uid from the "app_package" and "app_uid"
                // extras.
                var bundle = new Bundle(2);
                bundle.PutString("app_package", packageName);
                bundle.PutInt("app_uid", applicationContext.ApplicationInfo.Uid);
                intent.PutExtras(bundle);
            }
            else
            {
                // Android 4.x and below
                intent.SetAction("android.settings.APPLICATION_DETAILS_SETTINGS");
                intent.AddCategory(Intent.CategoryDefault);
                intent.SetData(Uri.Parse("package:" + packageName));
            }

            activity.StartActivity(intent);
        }
    }
}
