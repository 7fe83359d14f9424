/*
 * Provides device facts for Android: the country code from the default Java locale, and pixel/dp
 * conversions based on the top activity's display density. GetImageResizedUrl uses these
 * conversions to rewrite an image URL so the server returns an image at the needed pixel width.
 * Each density-based call reads the current top activity, so one must be active.
 */
using System;
using Android.Content;
using Android.Util;
using Cirrious.CrossCore.Droid.Platform;
using IXTADOR.IxneLio.Shared.Extensions;
using IXTADOR.IxneLio.Shared.Services.DeviceUserManager;

namespace IXTADOR.IxneLio.Android.Services.DeviceUserManager
{
    /// <summary>
    /// Android implementation of IDeviceUserManager
    /// </summary>
    /// <seealso cref="IDeviceUserManager" />
    public class DeviceUserManager : IDeviceUserManager
    {
        /// <summary>
        /// The density and resources are read from this on every call, not cached.
        /// </summary>
        private readonly IMvxAndroidCurrentTopActivity topActivity;

        public DeviceUserManager(IMvxAndroidCurrentTopActivity topActivity)
        {
            this.topActivity = topActivity;
        }

        /// <summary>
        /// The ISO3 code of the device's country, as used for the country list.
        /// </summary>
        public string GetUserCountry()
        {
            return Java.Util.Locale.Default.ISO3Country;
        }

        /// <summary>
        /// A null or empty URL comes back unchanged. Otherwise a width transform goes after each
        /// "/upload/" segment, with the https scheme changed to http. For example, dpWidth 100 on a
        /// screen 600 dp wide becomes 150 dp, and at density 2 the URL gets
        /// "/upload/w_300,c_fill/".
        /// </summary>
        public string GetImageResizedUrl(string url, int dpWidth, int dpHeight)
        {
            if (url.IsNullOrEmpty())
                return url;

            DisplayMetrics displayMetrics = topActivity.Activity.Resources.DisplayMetrics;
            // This is the screen width in dp. Wider screens ask for images 1.5 times larger.
            if (displayMetrics.WidthPixels / displayMetrics.Density > 480)
            {
                dpWidth = (int)(dpWidth * 1.5);
                dpHeight = (int)(dpHeight * 1.5);
            }

            url = url.Replace("https://", "http://");
            // Only the width goes into the transform. A URL with no "/upload/" segment passes
            // through apart from the scheme change.
            url = url.Replace("/upload/", $"/upload/w_{ConvertDiptoPx(dpWidth)},c_fill/");
            return url;
        }

        public int ConvertPxtoDip(int pixel)
        {
            var density = topActivity.Activity.Resources.DisplayMetrics.Density;
            // Adding 0.5 before truncating rounds positive values to the nearest whole number. For
            // example, 100 px at density 1.5 gives 66.67 + 0.5, so 67 dp.
            return (int)(pixel / density + 0.5f);
        }

        public int ConvertDiptoPx(int pixel)
        {
            var density = topActivity.Activity.Resources.DisplayMetrics.Density;
            // Same rounding in reverse, so 100 dp at density 1.5 gives 150 px.
            return (int)(pixel * density + 0.5f);
        }
    }
}
