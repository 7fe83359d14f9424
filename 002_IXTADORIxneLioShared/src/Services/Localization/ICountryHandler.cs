/*
 * Resolves countries. It returns Country lists, optionally filtered by an array of Language
 * values, and maps a country code to its name.
 */
using System.Collections.Generic;
using IXTADOR.IxneLio.Shared.Model;

namespace IXTADOR.IxneLio.Shared.Services.Localization
{
    using System.Collections.Generic;

    using IXTADOR.IxneLio.Shared.Model;

    public interface ICountryHandler
    {
        IEnumerable<Country> GetCountryList();

        IEnumerable<Country> GetCountryList(Language[] languages);

        string GetCountryName(string countryCode);

        /// <summary>
        /// Unlike the other overloads, takes one string and returns plain strings rather than
        /// Country objects.
        /// </summary>
        string[] GetCountryList(string countryCodes);
    }
}
