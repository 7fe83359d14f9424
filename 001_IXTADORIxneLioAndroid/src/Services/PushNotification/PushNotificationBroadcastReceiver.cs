/*
 * Receives Google Cloud Messaging broadcasts and passes them to PushHandlerService through the
 * Gcm.Client base classes. The sender id is the Google project id from Configuration, read once
 * and cached in a static list. The registration call in PushNotificationService uses that same
 * list. PushHandlerService shows each incoming "message" as a notification that opens
 * SplashScreen. When registration succeeds, it sends a DeviceRegistration to the server and stores
 * it in IDeviceRegistrationStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Cirrious.CrossCore;
using Gcm.Client;
using IXTADOR.IxneLio.Android.Services.PushNotification;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Business.GameCenter.Model;
using IXTADOR.IxneLio.Shared.Business.ReturnResults;
using IXTADOR.IxneLio.Shared.Business2;
using IXTADOR.IxneLio.Shared.Services.HighScores;
using IXTADOR.IxneLio.Shared.Services.PushNotification;
using IXTADOR.IxneLio.Shared.ViewModels;

namespace IXTADOR.IxneLio.Android.Services.PushNotification
{
    /// <summary>
    /// Only broadcasts from holders of the C2DM SEND permission are delivered. The filters cover
    /// incoming messages, registration results and retry intents.
    /// </summary>
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.gcm.intent.RETRY" }, Categories = new[] { "@PACKAGE_NAME@" })]
    public class PushNotificationBroadcastReceiver : GcmBroadcastReceiverBase<PushHandlerService>
    {
        // This cache is filled on the first GetSenderIds call and then reused.
        public static List<string> senderIDs = new List<string>();

        // This prefers the Configuration registered in MvvmCross. If resolving it throws, it
        // builds one from the shared embedded resource, so the project id can still be read.
        private static string GetProjectId()
        {
            Configuration configuration;
            try
            {
                Log.Debug("PushNotificationBroadcastReceiver: resolving Configuration");
                configuration = Mvx.Resolve<Configuration>();
                Log.Debug("PushNotificationBroadcastReceiver: Configuration resolved successfuly");
            }
            catch (Exception)
            {
                Log.Debug("PushNotificationBroadcastReceiver: Could not resolve Configuration, creating FromSharedEmbeddedResource");
                configuration = Configuration.FromSharedEmbeddedResource();
                Log.Debug("PushNotificationBroadcastReceiver: Could not resolve Configuration, created FromSharedEmbeddedResource");
            }
            return configuration.AndroidGoogleProjectId;
        }

        // The list is filled only while it is empty, so GetProjectId runs at most once per
        // process.
        public static IEnumerable<string> GetSenderIds()
        {
            if (!senderIDs.Any())
            {
                senderIDs.Add(GetProjectId());
            }
            return senderIDs;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            base.OnReceive(context, intent);
        }

        //used to send message to already opened app
        public override IBinder PeekService(Context myContext, Intent service)
        {
            return base.PeekService(myContext, service);
        }
    }

    /// <summary>
    /// The base constructor receives the cached sender ids, the same ones used for
    /// GcmClient.Register.
    /// </summary>
    [Service]
    public class PushHandlerService : GcmServiceBase
    {
        public PushHandlerService()
            : base(PushNotificationBroadcastReceiver.GetSenderIds().ToArray())
        {
        }

        public static string RegistrationID { get; private set; }

        /// <summary>
        /// Intents without a "message" extra are ignored. The title falls back to "Chess Trainer".
        /// </summary>
        protected override void OnMessage(Context context, Intent intent)
        {
            var message = string.Empty;
            Log.Debug(string.Format("Push notification - entered"));
            if (intent.Extras.ContainsKey("message"))
            {
                message = intent.Extras.GetString("message");
                Log.Debug(string.Format("Push notification - {0}", message));
                var title = intent.Extras.ContainsKey("title") ? intent.Extras.GetString("title") : "Chess Trainer";

                var notificationManager = GetSystemService(NotificationService) as NotificationManager;
                // Tapping the notification starts SplashScreen. Request code 0 and no flags are
                // used.
                var pendingIntent = PendingIntent.GetActivity(context, 0, new Intent(this, typeof (SplashScreen)),
                                                              0);

                var builder = new Notification.Builder(context);
                // Auto-cancel removes the notification once it is tapped.
                builder.SetAutoCancel(true);
                builder.SetContentTitle(title);
                builder.SetContentText(message);
                builder.SetSmallIcon(Resource.Drawable.ic_push_small);
                builder.SetContentIntent(pendingIntent);
                var notification = builder.Notification;
                // Because the id is fixed, each new push replaces the one already shown instead of
                // adding another.
                const int NOTIFICATION_ID = 1;
                // Display the notification in the Notifications Area
                notificationManager.Notify(NOTIFICATION_ID, notification);

                Log.Debug(string.Format("Push notification - finished, message: {0}", message));
            }
        }

        /// <summary>
        /// Errors are only logged, and registration is not retried here.
        /// </summary>
        protected override void OnError(Context context, string errorId)
        {
            Log.Debug(string.Format("Push notification - error"));
            return;
        }

        /// <summary>
        /// This is async void, so the Gcm.Client caller does not wait for it. Every failure has to
        /// be caught inside the method.
        /// </summary>
        protected override async void OnRegistered(Context context, string registrationId)
        {
            var authenticationContext = Mvx.Resolve<IAuthenticationContext>();
            var deviceRegistrationStore = Mvx.Resolve<IDeviceRegistrationStore>();
            var applicationInformation = Mvx.Resolve<IApplicationInformation>();

            var registrationService = new Service<DeviceRegistrationService>(new DeviceRegistrationService());
            
            // A new Guid is generated as AppId on every registration. PushTokenUri carries the GCM
            // registration id.
            var registration = new DeviceRegistration
            {
                AppId = Guid.NewGuid().ToString(),
                AppVersion = applicationInformation.VersionName,
                OS = Build.VERSION.Release,
                PushPlatform = "Android",
                PushTokenUri = registrationId
            };

            try
            {
                // The server result's string form becomes the registration Id. Storing the
                // registration is what makes later UpdateDeviceRegistration calls skip
                // re-registering.
                var result = await registrationService.Invoke<ServiceResult>(s => s.RegisterDeviceAsync(registration));
                registration.Id = result.ToString();
                deviceRegistrationStore.UpdateDeviceRegistration(registration);
            }
            catch (Exception ex)
            {
                // On failure nothing is stored, so the next UpdateDeviceRegistration call
                // registers again.
                Log.Error(ex, "Could not send registration to Game Center");
            };
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            return;
        }
    }
}
