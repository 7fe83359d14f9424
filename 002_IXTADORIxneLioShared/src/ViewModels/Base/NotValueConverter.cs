/*
 * Inverts a bound boolean, so a control can bind to the opposite of a flag.
 */
using Cirrious.CrossCore.Converters;
using System.Globalization;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class NotValueConverter : MvxValueConverter<bool, bool>
    {
        protected override bool Convert(bool value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return !value;
        }
    }
}
