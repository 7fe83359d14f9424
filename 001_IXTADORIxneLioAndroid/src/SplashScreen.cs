/*
 * Launcher activity that shows the splash layout in portrait and is kept out of the back stack. It
 * hooks logging for unhandled managed and Android exceptions, runs the base MvvmCross splash
 * startup, and then notifies AppsFlyerService. The other lifecycle overrides only log and call the
 * base method.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Cirrious.MvvmCross.Droid.Views;
using IXTADOR.IxneLio.Android.Services.Analytics;

using Android.Runtime;
using Cirrious.MvvmCross.Plugins.Messenger;
using IXTADOR.IxneLio.Shared;

namespace IXTADOR.IxneLio.Android
{
	[Activity(MainLauncher = true, Icon="@mipmap/launcher_icon", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashScreen : MvxSplashScreenActivity
	{
        public SplashScreen ()
			:base (Resource.Layout.SplashScreen)
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
            // The handlers are attached before base.OnCreate, so failures during the startup
            // triggered there are logged; each OnCreate adds another pair of handlers.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                // ExceptionObject is cast with as, so a thrown object that isn't an Exception
                // reaches Log.Error as null.
                Log.Error(e.ExceptionObject as System.Exception, "AppDomain.CurrentDomain.UnhandledException");
            };

            AndroidEnvironment.UnhandledExceptionRaiser += (s, e) =>             
            {
                Log.Error(e.Exception, "AndroidEnvironment.UnhandledExceptionRaiser");
            };

            base.OnCreate(bundle);

		    // Called after the base startup, with the application object rather than the activity.
		    AppsFlyerService.OnCreated(Application);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            Log.Info("SplashScreen: OnActivityResult");
            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnPause()
        {
            Log.Info("SplashScreen: OnPause");
            base.OnPause();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            Log.Info("SplashScreen: OnSaveInstanceState");
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            Log.Info("SplashScreen: OnRestoreInstanceState");
            base.OnRestoreInstanceState(savedInstanceState);
        }

        protected override void OnDestroy()
        {
            Log.Info("SplashScreen: OnDestroy");
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            Log.Info("SplashScreen: OnResume");
            base.OnResume();
        }
    }
}
