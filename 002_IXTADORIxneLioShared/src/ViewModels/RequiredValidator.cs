/*
 * Fails null, empty or whitespace-only values with the configured message, and any other value
 * passes.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class RequiredValidator : IUserEntryValidator
	{
		private readonly Literal errorMessage;

		public RequiredValidator(string translationKey)
			: this(new Literal(translationKey))
		{
		}

		public RequiredValidator(Literal errorMessage)
		{
			this.errorMessage = errorMessage;
		}

		public bool Validate(string value, out Literal errorMessage)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				errorMessage = this.errorMessage;
				return false;
			}
			errorMessage = null;
			return true;
		}
	}
}
