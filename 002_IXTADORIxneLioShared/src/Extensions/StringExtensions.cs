/*
 * String helpers for blank checks, email syntax checks and integer parsing, each returning a plain
 * result on bad input instead of throwing.
 */
namespace IXTADOR.IxneLio.Shared.Extensions
{
	using System;
	using System.Text.RegularExpressions;

	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(this String text)
		{
			// Whitespace-only text counts as empty, and a null reference can be passed because
			// this is an extension method.
			return text == null || text.Trim() == String.Empty;
		}

		public static bool IsValidEmailAddress(this String value)
		{
			if (String.IsNullOrWhiteSpace(value))
				return false;

			return Regex.IsMatch(value, @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$", RegexOptions.IgnoreCase);
		}

		public static Int32? AsInteger(this String value)
		{
			Int32? result = null;

			if (String.IsNullOrWhiteSpace(value))
				return result;

			Int32 dummyNumeric;

			// Unparseable or out-of-range text such as "4.2" or "3000000000" leaves result null.
			if (Int32.TryParse(value, out dummyNumeric))
			{
				result = dummyNumeric;
			}

			return result;
		}
	}
}
