/*
 * Rejects a non-blank value that fails the email-address check and reports the configured message.
 * Null, empty or whitespace input passes, so whether a value is required is checked elsewhere.
 */
using IXTADOR.IxneLio.Shared.Extensions;

namespace IXTADOR.IxneLio.Shared.ViewModels
{
	internal class EmailValidator : IUserEntryValidator
	{
		private readonly Literal errorMessage;
		public EmailValidator(string translationKey)
			: this(new Literal(translationKey))
		{
		}

		public EmailValidator(Literal errorMessage)
		{
			this.errorMessage = errorMessage;
		}

		public bool Validate(string value, out Literal errorMessage)
		{
			if (!string.IsNullOrWhiteSpace(value) && !value.IsValidEmailAddress())
			{
				errorMessage = this.errorMessage;
				return false;
			}
			errorMessage = null;
			return true;
		}
	}
}
