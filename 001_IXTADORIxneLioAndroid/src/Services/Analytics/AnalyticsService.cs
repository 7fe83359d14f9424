/*
 * Sends screen views and events to Google Analytics, and sends events to the injected appCenter
 * tracker. The constructor sets up each analytics library in its own try block, so one failing
 * does not stop the other, and failures are logged instead of thrown. The tracking methods skip
 * any library whose field is null.
 */
using System;
using Android.OS;
using Android.Content;
using Android.App;
using global::Android.Gms.Analytics;
using Com.Appsflyer;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared;
using Firebase.Analytics;

namespace IXTADOR.IxneLio.Android.Services.Analytics
{
	public class AnalyticsService : IAnalyticsService
	{
		readonly GoogleAnalytics gaInstance;
		readonly Tracker gaTracker;
		readonly FirebaseAnalytics firebaseInstance;
		readonly IAppCenterTracker appCenter;

		public AnalyticsService(string appVersion,  string trackingId, IAppCenterTracker appCenter)
		{
			this.appCenter = appCenter;

			try
			{
				// Firebase Analytics
				if (FirebaseAnalytics.GetInstance(Application.Context) == null)
				{
					Log.LogException(new Exception("Could not instantiate FirebaseAnalytics"), Severity.Warning);
				}
			}
			catch (Exception ex)
			{
				Log.LogException(ex, Severity.Error);
			}


			try
			{
				// Google Analytics
				this.gaInstance = GoogleAnalytics.GetInstance(Application.Context);
				if (this.gaInstance != null)
				{
					// GA Configuration
					this.gaInstance.Logger.LogLevel = 2;
					// Queued hits are dispatched every 30 seconds. With dry run off, the hits are
					// actually sent.
					this.gaInstance.SetLocalDispatchPeriod(30);
					this.gaInstance.SetDryRun(false);

					// Create and configure tracker
					this.gaTracker = gaInstance.NewTracker(trackingId);
					// A sample rate of 100 percent keeps every hit. IP addresses are sent without
					// anonymising, and the tracker does not report uncaught exceptions.
					this.gaTracker.SetSampleRate(100.0);
					this.gaTracker.SetAnonymizeIp(false);
					this.gaTracker.EnableExceptionReporting(false);
					this.gaTracker.SetAppName("Play Rallara");
					this.gaTracker.SetAppVersion(appVersion);
				}
				else
				{
					Log.LogException(new Exception("could not instantiate GoogleAnalytics"), Severity.Warning);
				}
			}
			catch (Exception ex)
			{
				Log.LogException(ex, Severity.Error);
			}

		}

		public void TrackView(string viewName)
		{
			if (this.firebaseInstance != null)
			{
				var bundle = new Bundle();
				bundle.PutString(FirebaseAnalytics.Param.ItemName, viewName);
				bundle.PutString(FirebaseAnalytics.Param.ItemCategory, "TrackView");
				this.firebaseInstance.LogEvent(FirebaseAnalytics.Event.ViewItem, bundle);
			}

			if (this.gaInstance != null)
			{
				// Setting the screen name on the tracker makes the screen-view hit carry it, and
				// the name stays set for later hits.
				this.gaTracker.SetScreenName(viewName);
				this.gaTracker.Send(new HitBuilders.ScreenViewBuilder().Build());
			}
		}

		public void TrackEvent(string category, string action, string label, bool trackWithAC = true)
		{
			if (this.firebaseInstance != null)
			{
				var bundle = new Bundle();
				bundle.PutString("category", category);
				bundle.PutString("label", label);
				this.firebaseInstance.LogEvent(action, bundle);
			}

			if (this.gaInstance != null)
			{
				// Build and send gaTracker events.
				this.gaTracker.Send(new HitBuilders.EventBuilder()
							   .SetCategory(category)
							   .SetAction(action)
							   .SetLabel(label)
							   .SetValue(1)
							   .Build());
			}

			// With trackWithAC left at its default of true, the event also goes to appCenter as
			// UIChanged. Its details are flattened into alternating name and value strings:
			// category, action and label.
			if (trackWithAC)
			{
				this.appCenter.TrackEvent(ACEvent.UIChanged, new string[]
				{
					"category", category,
					"action", action,
					"label", label
				});
			}
		}
	}
}
