/*
 * Converts a LocalizedProduct view model state value to a JSON string and back, using
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using IXTADOR.IxneLio.Shared.Business;
using IXTADOR.IxneLio.Shared.ViewModels.Base;

namespace IXTADOR.IxneLio.Shared.ViewModels.ViewModelStateConverters
{
    public class LocalizedProductStateConverter : IViewModelStateConverter
	{
        #region IViewModelStateConverter implementation

        public string ConvertToString (object value)
        {
            // A value of any other type becomes null through the as cast, so it is written as JSON
            // null.
            return JsonConvert.SerializeObject (value as LocalizedProduct);
        }


        public object ConvertFromString (string value)
        {
            var res = JsonConvert.DeserializeObject<LocalizedProduct> (value);
            return res;
        }

        #endregion
    }
}
