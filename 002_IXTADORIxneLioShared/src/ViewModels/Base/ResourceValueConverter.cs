/*
 * Treats the bound value's text as a resource key and returns the localized string from the
 * IResourceHandler resolved through Mvx; converting back is not supported.
 */
using System;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;
using Cirrious.MvvmCross.Binding.Bindings;
using System.Globalization;
using IXTADOR.IxneLio.Shared.Services.Localization;

namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class ResourceValueConverter : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var resourceService = Mvx.Resolve<IResourceHandler>();
            // A null bound value throws here, before any lookup.
            var translatedResource = resourceService.GetString(value.ToString());

            return translatedResource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
