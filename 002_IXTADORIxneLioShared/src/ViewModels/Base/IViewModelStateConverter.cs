/*
 * Converts view model state values to and from strings.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels.Base
{
    public interface IViewModelStateConverter
    {
        string ConvertToString(object value);
        
        object ConvertFromString(string value);
    }
}
