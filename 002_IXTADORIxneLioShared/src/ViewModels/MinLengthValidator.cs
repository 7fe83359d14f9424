/*
 * Fails a non-blank value that is shorter than the set minimum and reports the configured message.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	internal class MinLengthValidator : IUserEntryValidator
	{
		private readonly Literal errorMessage;
		private readonly int MinLength;

		public MinLengthValidator(int minLength, string translationKey)
			: this(minLength, new Literal(translationKey))
		{
		}

		public MinLengthValidator(int minLength, Literal errorMessage)
		{
			this.errorMessage = errorMessage;
			MinLength = minLength;
		}

		public bool Validate(string value, out Literal errorMessage)
		{
			// Length counts the raw string, whitespace included. With a minimum of 3, "ab" fails
			// and " ab" passes, while blank input always passes.
			if (!string.IsNullOrWhiteSpace(value) && value.Length < MinLength)
			{
				errorMessage = this.errorMessage;
				return false;
			}
			errorMessage = null;
			return true;
		}
	}
}
