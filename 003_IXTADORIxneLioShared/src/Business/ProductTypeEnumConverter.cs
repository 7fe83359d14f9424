/*
 * Binds the base EnumConverter to ProductTypes by setting EnumType in its parameterless
 * constructor.
 */
using Newtonsoft.Json.Converters;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ProductTypeEnumConverter : EnumConverter
    {
        public ProductTypeEnumConverter()
        {
            EnumType = typeof(ProductTypes);
        }
    }
}
