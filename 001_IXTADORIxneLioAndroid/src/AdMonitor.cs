/*
 * Decides whether ads are shown. HasAds is true only when the user does not own the ad-free
 * version and IsAdVersion holds. IsAdVersion comes from UserIsRegisteredWithAdCountry, which as
 * written returns true. The user profile store and App Center tracker are kept from the
 * constructor but not read by the code here.
 */
using Android.Telephony;
using Java.Util;
using IXTADOR.IxneLio.Shared;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.Services;
using IXTADOR.IxneLio.Shared.Services.Analytics;
using IXTADOR.IxneLio.Shared.Services.Ads;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Runtime.CompilerServices;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid.Platform;
using Android.Content;
using Android.App;
using static Android.Provider.Settings;
using Android.Net;
using Android.Content.PM;
using static Android.Content.PM.PackageManager;
using IXTADOR.IxneLio.Shared.Storage;
using Cirrious.MvvmCross.Localization;
using IXTADOR.IxneLio.Android.Common;
using IXTADOR.IxneLio.Shared.Model;
using ApplicationInfo = Android.Content.PM.ApplicationInfo;
using IXTADOR.IxneLio.Shared.Services.Localization;

#pragma warning disable CS0618 // Type or member is obsolete
namespace IXTADOR.IxneLio.Android
{
	public class AdMonitor : IAdMonitor
    {
	    private readonly IUserInventory userInventory;
	    private readonly IUserProfileStore userProfileStore;
	    private readonly IAppCenterTracker appCenter;

	    public AdMonitor(IUserInventory userInventory, IUserProfileStore userProfileStore, IAppCenterTracker appCenter)
	    {
		    this.userInventory = userInventory;
		    this.userProfileStore = userProfileStore;
			this.appCenter = appCenter;
	    }

	    public bool HasAds => !UserHasAdFreeVersion && IsAdVersion;

		/// <summary>
		/// A null inventory, or a null result from it, counts as not owning the ad-free version,
		/// because only an exact true passes.
		/// </summary>
		public bool UserHasAdFreeVersion => userInventory?.HasAdFreeVersion() == true;

		public bool IsAdVersion => UserIsRegisteredWithAdCountry();

		private bool UserIsRegisteredWithAdCountry()
		{
			return true;
		}
	}
}
