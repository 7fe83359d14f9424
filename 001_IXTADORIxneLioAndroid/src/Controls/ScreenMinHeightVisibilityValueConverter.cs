/*
 * Binding converter that reports whether the screen height in density-independent pixels is at
 * least the bound value.
 */
using System;
using System.Globalization;
using Android.Content.Res;
using Cirrious.CrossCore.Converters;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class ScreenMinHeightVisibilityValueConverter : MvxValueConverter<long, bool>
    {
        protected override bool Convert(long value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, 1920 px at density 3.0 is 640, so a value of 600 gives true.
            return Resources.System.DisplayMetrics.HeightPixels / Resources.System.DisplayMetrics.Density >= value;
        }
    }
}
