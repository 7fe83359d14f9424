/*
 * Carries out device actions through whichever activity MvvmCross reports as on top: opening a
 * URL, hiding or showing the soft keyboard, and sharing an image. ShareImage asks for write
 * permission, writes the bytes to a file in external storage, then offers the file to other apps
 * through a FileProvider URI and a chooser.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Java.IO;
using IXTADOR.IxneLio.Shared.Services.DeviceActionsService;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views.InputMethods;
using Cirrious.CrossCore.Droid.Platform;

namespace IXTADOR.IxneLio.Android.Services.DeviceActionService
{
	public class AndroidDeviceActionService : IDeviceActionsService
	{
		readonly IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity;

		public AndroidDeviceActionService(IMvxAndroidCurrentTopActivity mvxAndroidCurrentTopActivity)
		{
			this.mvxAndroidCurrentTopActivity = mvxAndroidCurrentTopActivity;
		}

		public void OpenBrowser(string url)
		{
			mvxAndroidCurrentTopActivity.Activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url)));
		}

		public void HideKeyboard()
		{
			var activity = mvxAndroidCurrentTopActivity.Activity;
			// The keyboard is tied to the focused view's window token, so with nothing focused
			// both keyboard calls do nothing.
			if (activity.CurrentFocus != null)
			{
				var inputMethodManager = (InputMethodManager) activity.GetSystemService (Context.InputMethodService);
				inputMethodManager.HideSoftInputFromWindow (activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
			}
		}

		public void ShowKeyboard()
		{
			var activity = mvxAndroidCurrentTopActivity.Activity;
			if (activity.CurrentFocus != null)
			{
				var inputMethodManager = (InputMethodManager) activity.GetSystemService (Context.InputMethodService);
				inputMethodManager.ShowSoftInput (activity.CurrentFocus, ShowFlags.Forced);
			}
		}

		public void ShareImage(byte[] imageData, string fileName)
		{
			LifetimeMonitor.RequestWriteExternalStorage((bool result) => 
			{
				if (!result)
					return;
				
				var file = new File (global::Android.OS.Environment.ExternalStorageDirectory, fileName);

				try
				{
					// An existing file with this name is deleted first, so the new bytes replace
					// it.
					if (file.Exists())
						file.Delete();

					file.CreateNewFile();
					FileOutputStream outputStream = new FileOutputStream(file);

					outputStream.Write(imageData);
					outputStream.Flush();
					outputStream.Close();

				}
				catch (Java.Lang.Exception ex)
				{
					// Java exceptions during the write are only printed, and the share still goes
					// ahead.
					ex.PrintStackTrace();
				}

				var context = this.mvxAndroidCurrentTopActivity.Activity.ApplicationContext;
				// The authority "<package>.provider" must match a FileProvider declared for the
				// app, or no URI can be made.
				var uri = FileProvider.GetUriForFile(context, $"{this.mvxAndroidCurrentTopActivity.Activity.PackageName}.provider", file);
                var intent = new Intent(Intent.ActionSend);
                intent.SetType("image/*");
				intent.PutExtra (Intent.ExtraStream, uri);
				// The read grant lets the receiving app open the content URI.
				intent.SetFlags (ActivityFlags.GrantReadUriPermission);

				this.mvxAndroidCurrentTopActivity.Activity.StartActivity(Intent.CreateChooser(intent, "Share Image"));
			});
		}
	}
}
