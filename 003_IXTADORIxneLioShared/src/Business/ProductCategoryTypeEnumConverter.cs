/*
 * Binds the base EnumConverter to ProductCategory by setting EnumType once in its parameterless
 * constructor.
 */
using Newtonsoft.Json.Converters;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class ProductCategoryTypeEnumConverter : EnumConverter
    {
        public ProductCategoryTypeEnumConverter()
		{
			this.EnumType = typeof(ProductCategory);
		}
    }
}
