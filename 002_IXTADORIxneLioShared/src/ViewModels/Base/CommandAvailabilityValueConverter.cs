/*
 * Turns a bound MvvmCross command into a boolean by asking whether it can run now, with no
 * parameter; a null command throws.
 */
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.ViewModels;
using System.Globalization;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class CommandAvailabilityValueConverter : MvxValueConverter<IMvxCommand, bool>
    {
        protected override bool Convert(IMvxCommand value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value.CanExecute();
        }
    }
}
