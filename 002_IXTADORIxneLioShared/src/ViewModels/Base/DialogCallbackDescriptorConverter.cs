/*
 * Round-trips a dialog callback descriptor for saved view-model state, so ToString output must
 * stay readable by DialogCallbackDescriptor.Parse.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public class DialogCallbackDescriptorConverter : IViewModelStateConverter
    {
        public string ConvertToString(object value)
        {
            return value.ToString();
        }

        public object ConvertFromString(string value)
        {
            return DialogCallbackDescriptor.Parse(value);
        }
    }
}
