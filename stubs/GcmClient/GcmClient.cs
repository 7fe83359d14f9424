// Stand-in for the Gcm.Client push library: no push service here; Register answers with a local registration id
// through the app's service, and the host may deliver a message by calling GcmServiceBase.Deliver.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Gcm.Client
{
    public static class GcmClient
    {
        public static Func<GcmServiceBase> ServiceFactory { get; set; }
        public static string RegistrationId { get; private set; }
        public static void CheckDevice(Context context) { }
        public static void CheckManifest(Context context) { }
        public static void Register(Context context, params string[] senderIds)
        {
            RegistrationId = "stand-in-registration-" + string.Join("-", senderIds ?? new string[0]);
            ServiceFactory?.Invoke()?.Registered(context, RegistrationId);
        }
    }
    public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver where TService : GcmServiceBase
    {
        public override void OnReceive(Context context, Intent intent) => Activator.CreateInstance<TService>().Deliver(context, intent);
    }
    public abstract class GcmServiceBase : IntentService
    {
        protected GcmServiceBase(params string[] senderIds) { SenderIds = senderIds; }
        public string[] SenderIds { get; }
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnError(Context context, string errorId);
        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
        protected override void OnHandleIntent(Intent intent) => Deliver(this, intent);
        /// <summary>Hands a push message to the app's service.</summary>
        public void Deliver(Context context, Intent intent) => OnMessage(context, intent);
        internal void Registered(Context context, string id) => OnRegistered(context, id);
        internal void UnRegistered(Context context, string id) => OnUnRegistered(context, id);
    }
}
