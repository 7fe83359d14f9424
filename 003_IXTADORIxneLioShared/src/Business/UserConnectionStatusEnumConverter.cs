/*
 * Binds UserConnectionStatus to EnumConverterDefaultsZero, a different base from the other two
 * enum converters.
 */
using Newtonsoft.Json.Converters;

namespace IXTADOR.IxneLio.Shared.Business
{
    public class UserConnectionStatusEnumConverter : EnumConverterDefaultsZero
    {
        public UserConnectionStatusEnumConverter()
		{
			this.EnumType = typeof(UserConnectionStatus);
		}
    }
}
