/*
 * Checks that an integer value lies within an inclusive range.
 */
namespace IXTADOR.IxneLio.Shared.ViewModels
{
	public class RangeValidator : IUserEntryValidator
	{
		private readonly Literal errorMessage;
		private readonly int min;
		private readonly int max;

		public RangeValidator(int min, int max, string translationKey)
			:this(min, max, new Literal(translationKey))
		{
		}

		public RangeValidator(int min, int max, Literal errorMessage)
		{
			this.min = min;
			this.max = max;
			this.errorMessage = errorMessage;
		}

		public bool Validate(string value, out Literal errorMessage)
		{
			int parsedValue;
			// Text that does not parse as an int, blank included, passes. With min 1 and max 10,
			// "0" and "11" fail, while "10" and "abc" pass.
			if (int.TryParse(value, out parsedValue))
			{
				if (parsedValue < min || parsedValue > max)
				{
					errorMessage = this.errorMessage;
					return false;
				}
			}

			errorMessage = null;
			return true;
		}
	}
}
