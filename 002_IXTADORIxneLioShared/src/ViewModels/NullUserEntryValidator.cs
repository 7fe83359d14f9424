/*
 * Accepts every value and never sets an error message.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class NullUserEntryValidator : IUserEntryValidator
	{
		public bool Validate(string value, out Literal errorMessage)
		{
			errorMessage = null;
			return true;
		}
	}
}
