/*
 * Opens the system chooser for composing an email with a preset recipient and subject, started
 * from the current top activity. The parameterless constructor takes that activity provider from
 * the MvvmCross container.
 */
using Android.Content;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Services.Email;

namespace IXTADOR.IxneLio.Android.Services.Email
{
    public class AndroidEmailService : IEmailService
    {
        private readonly IMvxAndroidCurrentTopActivity topActivity;

        /// <summary>
        /// Lets the service be created without arguments. It needs IMvxAndroidCurrentTopActivity to
        /// be registered with Mvx first.
        /// </summary>
        public AndroidEmailService()
            : this(Mvx.Resolve<IMvxAndroidCurrentTopActivity>())
        {
        }

        public AndroidEmailService(IMvxAndroidCurrentTopActivity topActivity)
        {
            this.topActivity = topActivity;
        }

        public void ShowEmailDialog(string subject, string emailTo, string dialogTitle)
        {
            var email = new Intent(Intent.ActionSend);
            email.PutExtra(Intent.ExtraSubject, subject);
            email.PutExtra(Intent.ExtraEmail, new[] {emailTo});
            // The message/rfc822 type narrows the chooser to apps that handle email.
            email.SetType("message/rfc822");
            email.SetFlags(ActivityFlags.NewTask);
            email.SetFlags(ActivityFlags.ExcludeFromRecents);
            // The chooser's title is dialogTitle, and the recipient travels as a one-element array
            // in ExtraEmail.
            topActivity.Activity.StartActivity(Intent.CreateChooser(email, dialogTitle));
        }
    }
}
