/*
 * Reports purchases to AppsFlyer and starts AppsFlyer tracking for the application. OnCreated is
 * what registers AppsFlyerConversionDelegate as the conversion listener, so deep-link attributions
 * reach it only after OnCreated has run.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Com.Appsflyer;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using Android.Content;
using IXTADOR.IxneLio.Android.MW.IxneLio.Android.Services.Analytics;

namespace IXTADOR.IxneLio.Android.Services.Analytics
{
	public class AppsFlyerService : IAppsFlyerService
	{
		readonly Application application;

		public AppsFlyerService(Application application)
		{
			this.application = application;
		}

		public void TrackPurchaseEvent(string id, int price, string currency, int quantity)
		{
			// Purchases go out as the "af_purchase" event. The price is sent as a number but the
			// quantity as a string; for example, 2 becomes "2".
			AppsFlyerLib.Instance.TrackEvent(application.BaseContext, "af_purchase", new Dictionary<string, Java.Lang.Object>() 
			{ 
				{AFInAppEventParameterName.ContentId, id},
				{AFInAppEventParameterName.Price, price},
				{AFInAppEventParameterName.Currency, currency},
				{AFInAppEventParameterName.Quantity, quantity.ToString()},
			});
		}

		/// <summary>
		/// Tracks a quantity of one; the content type is not sent.
		/// </summary>
		public void TrackPurchaseEvent(string id, string contentType, int price, string currency)
		{
			TrackPurchaseEvent(id, price, currency, 1);
		}

		public void OnCreated()
		{
			OnCreated(application);
		}

		/// <summary>
		/// Being static, this can run with any Application without a service instance. The instance
		/// OnCreated passes its stored application here.
		/// </summary>
		public static void OnCreated(Application application)
		{
			AppsFlyerLib.Instance.StartTracking(application, "YOUR_APPSFLYER_DEV_KEY");
			AppsFlyerLib.Instance.RegisterConversionListener(application.ApplicationContext, new AppsFlyerConversionDelegate());
		}
	}
}
