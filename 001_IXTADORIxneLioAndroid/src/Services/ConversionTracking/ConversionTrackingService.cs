/*
 * Android conversion tracking hooks. Only FinishedLaunching does anything: it records a launched
 * flag in data storage. Registered and InAppPurchase are empty.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using IXTADOR.IxneLio.Shared.Services.ConversionTracking;
using IXTADOR.IxneLio.Shared.Storage;
using Cirrious.CrossCore.Droid.Platform;

namespace IXTADOR.IxneLio.Android.Services.ConversionTracking
{
	public class ConversionTrackingService : IConversionTrackingService
	{
		/// <summary>
		/// This is the storage key of the boolean flag that FinishedLaunching sets.
		/// </summary>
		const string StoreRegisteredKey = "tracking_service_app_registered";
		const string ApplicationId = "YOUR_CONVERSION_ID";
		const string KeyRegistered = "YOUR_REGISTERED_LABEL";
		const string KeyPurchased = "YOUR_PURCHASED_LABEL";
		const string KeyAppStart = "YOUR_APP_START_LABEL";

		readonly IMvxAndroidCurrentTopActivity currentTopActivity;
		readonly IDataStorage dataStorage;

		public ConversionTrackingService(IMvxAndroidCurrentTopActivity currentTopActivity, IDataStorage dataStorage)
		{
			this.currentTopActivity = currentTopActivity;
			this.dataStorage = dataStorage;
		}

		public void Registered()
		{
		}

		public void FinishedLaunching()
		{
			// The flag is written only while it reads false. After the first launch stores it,
			// later launches leave storage untouched.
			if (!this.dataStorage.GetStoredObject<bool>(StoreRegisteredKey))
			{
				this.dataStorage.UpdateStoredObject<bool>(StoreRegisteredKey, true);
			}
		}

		public void InAppPurchase(string price)
		{
		}
	}
}
