/*
 * Receives AppsFlyer attribution callbacks once AppsFlyerService.OnCreated registers it. It turns
 * an app-open attribution that carries a deep link into an invitation event raised through
 * EventHelper. The failure and conversion-data callbacks are empty.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Cirrious.CrossCore.Core;
using Com.Appsflyer;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.Conversion;
using Android.Content;
using Android.Support.V4.Content;
using Cirrious.CrossCore;
using IXTADOR.IxneLio.Shared.Messages;
using IXTADOR.IxneLio.Shared.Navigation;

namespace IXTADOR.IxneLio.Android.MW.IxneLio.Android.Services.Analytics
{
	public class AppsFlyerConversionDelegate : Java.Lang.Object, IAppsFlyerConversionListener
	{
		public void OnAppOpenAttribution(IDictionary<string, string> attributionData)
        {
			// Nothing is done if the attribution data has no "af_dp" entry. The deep link value
			// is passed on as an invitation link.
			string invitationLink;
			if (!attributionData.TryGetValue("af_dp", out invitationLink))
			{
				return;
			}
			// The link is wrapped in InvitationReceivedEventArgs and handed to EventHelper for the
			// InvitationReceivedDelegate type.
			EventHelper<InvitationReceivedDelegate>.OnReceivedDelegateInvoke(new InvitationReceivedEventArgs(invitationLink));
		}

		public void OnAttributionFailure(string p0)
		{
		}

		public void OnConversionDataFail(string p0)
		{
		}

		public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> conversionData)
		{
		}
	}
}
