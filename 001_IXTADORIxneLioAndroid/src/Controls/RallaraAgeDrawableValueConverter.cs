/*
 * Turns a RallaraAge into a profile picture resource id by looking it up in a fixed table, with
 * the age-5 picture as the fallback.
 */
using Cirrious.CrossCore.Converters;
using IXTADOR.IxneLio.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IXTADOR.IxneLio.Android.Controls {
    /// <summary>
    /// Maps a Rallara age to its profile picture in half-year steps up to 7.5 years, then whole
    /// years from 8 to 28.
    /// </summary>
    public class RallaraAgeDrawableValueConverter : MvxValueConverter<RallaraAge, int> {
        /// <summary>
        /// Holds 28 entries: six half-year steps from 5 to 7.5, one key from
        /// RallaraAge.FromProduct(StoreProductType.Product1) that maps to the age_7_8 picture, and
        /// 21 whole years from 8 to 28. Lookups rely on RallaraAge's own equality. Because the
        /// initializer calls Add, two keys that compare equal would throw when the converter is
        /// constructed.
        /// </summary>
        private readonly IDictionary<RallaraAge, int> images = new Dictionary<RallaraAge, int>{
            {RallaraAge.FromYears(5), Resource.Drawable.profile_rallara_age_5},
            {RallaraAge.FromYears(5.5d), Resource.Drawable.profile_rallara_age_5_5},
            {RallaraAge.FromYears(6), Resource.Drawable.profile_rallara_age_6},
            {RallaraAge.FromYears(6.5d), Resource.Drawable.profile_rallara_age_6_5},
            {RallaraAge.FromYears(7), Resource.Drawable.profile_rallara_age_7},
            {RallaraAge.FromYears(7.5d), Resource.Drawable.profile_rallara_age_7_5},
            {RallaraAge.FromProduct(StoreProductType.Product1), Resource.Drawable.profile_rallara_age_7_8},
            {RallaraAge.FromYears(8), Resource.Drawable.profile_rallara_age_8},
            {RallaraAge.FromYears(9), Resource.Drawable.profile_rallara_age_9},
            {RallaraAge.FromYears(10), Resource.Drawable.profile_rallara_age_10},
            {RallaraAge.FromYears(11), Resource.Drawable.profile_rallara_age_11},
            {RallaraAge.FromYears(12), Resource.Drawable.profile_rallara_age_12},
            {RallaraAge.FromYears(13), Resource.Drawable.profile_rallara_age_13},
            {RallaraAge.FromYears(14), Resource.Drawable.profile_rallara_age_14},
            {RallaraAge.FromYears(15), Resource.Drawable.profile_rallara_age_15},
            {RallaraAge.FromYears(16), Resource.Drawable.profile_rallara_age_16},
            {RallaraAge.FromYears(17), Resource.Drawable.profile_rallara_age_17},
            {RallaraAge.FromYears(18), Resource.Drawable.profile_rallara_age_18},
            {RallaraAge.FromYears(19), Resource.Drawable.profile_rallara_age_19},
            {RallaraAge.FromYears(20), Resource.Drawable.profile_rallara_age_20},
            {RallaraAge.FromYears(21), Resource.Drawable.profile_rallara_age_21},
            {RallaraAge.FromYears(22), Resource.Drawable.profile_rallara_age_22},
            {RallaraAge.FromYears(23), Resource.Drawable.profile_rallara_age_23},
            {RallaraAge.FromYears(24), Resource.Drawable.profile_rallara_age_24},
            {RallaraAge.FromYears(25), Resource.Drawable.profile_rallara_age_25},
            {RallaraAge.FromYears(26), Resource.Drawable.profile_rallara_age_26},
            {RallaraAge.FromYears(27), Resource.Drawable.profile_rallara_age_27},
            {RallaraAge.FromYears(28), Resource.Drawable.profile_rallara_age_28},
        };

        protected override int Convert(RallaraAge value, Type targetType, object parameter, CultureInfo culture) {
            // An age with no entry returns the same picture as age 5, so in the view it cannot be
            // told apart from a real age-5 value. The typed base class casts the bound value
            // before this call.
            return images.TryGetValue(value, out var image) ? image : Resource.Drawable.profile_rallara_age_5;
        }
    }
}
