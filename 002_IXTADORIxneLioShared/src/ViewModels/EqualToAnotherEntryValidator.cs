/*
 * Passes only when the value equals the value another entry holds at the moment of validation.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class EqualToAnotherEntryValidator : IUserEntryValidator
	{
		private readonly Literal errorMessage;
		private readonly UserEntry theOtherEntry;

		public EqualToAnotherEntryValidator(UserEntry theOtherEntry, string translationKey)
			:this(theOtherEntry, new Literal(translationKey))
		{
		}

		public EqualToAnotherEntryValidator(UserEntry theOtherEntry, Literal errorMessage)
		{
			this.theOtherEntry = theOtherEntry;
			this.errorMessage = errorMessage;
		}

		public bool Validate(string value, out Literal errorMessage)
		{
			// The static object.Equals compares string contents, so two nulls match but null
			// against an empty string fails; changing the other entry later does not revalidate
			// this one.
			if (!Equals(value, theOtherEntry.Value))
			{
				errorMessage = this.errorMessage;
				return false;
			}

			errorMessage = null;
			return true;
		}
	}
}
