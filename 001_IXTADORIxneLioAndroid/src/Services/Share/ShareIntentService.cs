/*
 * Shares plain text or an image file through the system chooser, started from the current top
 * activity.
 */
using System;
using Android.Content;
using Android.Support.V4.App;
using Cirrious.CrossCore.Droid.Platform;
using Java.IO;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Services.Share;

namespace IXTADOR.IxneLio.Android.Services.Share
{
    public class ShareIntentService : IShareIntentService
    {
        private Fragment fragment;

        private readonly IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity;

        public ShareIntentService(IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity)
        {
            this.mvxAndroidCurrentTopActivity = mvxAndroidCurrentTopActivity;
        }

        /// <summary>
        /// Sends the text as ExtraText with type text/plain. The chooser title is fixed as "Share
        /// text".
        /// </summary>
        public void ShareText(string text)
        {
            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraText, text);
            intent.SetType("text/plain");
            mvxAndroidCurrentTopActivity.Activity.StartActivity(Intent.CreateChooser(intent, "Share text"));
        }

        public void ShareImage(string path, string name)
        {
            var uri = global::Android.Net.Uri.FromFile(new File(path, name));

            var intent = new Intent();
            intent.SetAction(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraStream, uri);
            intent.SetType("image/*");
            mvxAndroidCurrentTopActivity.Activity.StartActivity(Intent.CreateChooser(intent, "Share Image"));
        }
    }
}
