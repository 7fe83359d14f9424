/*
 * Supplies the current top activity to MvvmCross, falling back to the main activity, and hands
 * storage-permission requests to an action that the main activity registers.
 */
using System;
using Cirrious.CrossCore.Droid.Platform;
using Android.App;
using Cirrious.MvvmCross.Droid.Views;

namespace IXTADOR.IxneLio.Android
{
	public class LifetimeMonitor : MvxAndroidLifetimeMonitor, IMvxAndroidCurrentTopActivity 
	{
		private static Activity mainActivity;
        private static Action<Action<bool>> GrantWritePermissionAction;

		public static void OnMainActivityCreated (Activity activity, Action<Action<bool>> grantPermissionAction)
		{
			mainActivity = activity;
            GrantWritePermissionAction = grantPermissionAction;
		}

		public static void OnMainActivityDestroyed ()
		{
			mainActivity = null;
		}

		Activity IMvxAndroidCurrentTopActivity.Activity {
			get {
				// When the base monitor has no current activity, the main activity stored at
				// creation is used instead; both can be null after OnMainActivityDestroyed.
				return Activity ?? mainActivity;
			}
		}

        /// <summary>
        /// If no main activity has registered an action yet, the request is dropped and the
        /// callback is never called.
        /// </summary>
        public static void RequestWriteExternalStorage(Action<bool> callback)
        {
            if(GrantWritePermissionAction != null)
                GrantWritePermissionAction.Invoke(callback);
        }
	}
}
