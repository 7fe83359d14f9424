/*
 * Pairs a country code with a display name; ToString returns the name, so any conversion to a
 * string shows the name rather than the code.
 */
namespace IXTADOR.IxneLio.Shared.Model
{
	using System;

	public class Country
	{
		public Country(string countryCode, string name)
		{
			CountryCode = countryCode;
			Name = name;
		}

		public String CountryCode { get; set; }
		public String Name { get; set; }

		public override String ToString()
		{
			return Name;
		}
	};
}
