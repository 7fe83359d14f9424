/*
 * Stores a RallaraAge as its total months in invariant-culture digits and rebuilds it from them,
 * so 18 months becomes "18" and back.
 */
using System.Globalization;
using IXTADOR.IxneLio.Shared.Navigation;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
    public class RallaraAgeConverter : IViewModelStateConverter
    {
        public string ConvertToString(object value)
        {
            RallaraAge age = (RallaraAge)value;
            return age.TotalMonths.ToString(CultureInfo.InvariantCulture);
        }

        public object ConvertFromString(string value)
        {
            return new RallaraAge(int.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture));
        }
    }
}
