/*
 * Turns a bound string into a "res:"-prefixed string, for example "intro" becomes "res:intro".
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;

namespace IXTADOR.IxneLio.Android.Controls
{
    public class DrawableVideoImageConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format("res:{0}", value);
        }

        /// <summary>
        /// The back direction also prepends "res:" rather than removing it.
        /// </summary>
        protected override string ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format("res:{0}", value);
        }
    }
}
