/*
 * Converts view-model state values to strings with ToString, and converts strings back into a
 * Literal keyed _Identity, whose template in LiteralTranslations is just "{0}".
 */
namespace IXTADOR.IxneLio.Shared
{
	using IXTADOR.IxneLio.Shared.ViewModels.Base;

	public class LiteralConverter : IViewModelStateConverter
	{
		public string ConvertToString(object value)
		{
			return value.ToString();
		}

		public object ConvertFromString(string value)
		{
			return new Literal("_Identity", value);
		}
	}
}
