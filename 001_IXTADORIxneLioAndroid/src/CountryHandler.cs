/*
 * Builds, once at construction, a map from ISO3 country code to Country (code, display name) out
 * of the device's available locales. The list and name lookups are then answered from that map.
 * Codes that are not found return null or are left out, and a name lookup that misses is tracked
 * in analytics.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Locations;
using Java.Util;

namespace IXTADOR.IxneLio.Android
{
    public class CountryHandler : Shared.Services.Localization.ICountryHandler
    {
        private readonly Dictionary<string, Shared.Model.Country> countries;

        private readonly Shared.Services.Analytics.IAnalyticsService analytics;

        public CountryHandler(Shared.Services.Analytics.IAnalyticsService analytics)
        {
            this.analytics = analytics;
            // Keeps locales with both a display country and an ISO3 code, drops regions given as a
            // number, and drops locales whose ISO3 lookup throws MissingResourceException.
            // Grouping by ISO3 merges the many language variants of one country. The display name
            // comes from the first locale in each group. This grouping keeps ToDictionary from
            // seeing duplicate keys.
            countries = Locale.GetAvailableLocales()
                              .Where(arg =>
                              {
                                  try
                                  {
                                      return !string.IsNullOrEmpty(arg.DisplayCountry) && !string.IsNullOrEmpty(arg.ISO3Country) && !int.TryParse(arg.Country, out var _);
                                  }
                                  catch (MissingResourceException)
                                  {
                                      return false;
                                  }
                              })
                              .GroupBy(arg => arg.ISO3Country)
                              .Select(arg =>
                              {
                                  var locale = arg.FirstOrDefault();
                                  return new Shared.Model.Country(locale.ISO3Country, locale.DisplayCountry);
                              })
                              .ToDictionary(arg => arg.CountryCode);
        }

		public IEnumerable<Shared.Model.Country> GetCountryList()
	    {
		    // Returns a new list sorted by display name on each call, so callers cannot change the
		    // map.
		    return countries.Values.OrderBy(arg => arg.Name).ToList();
	    }

		/// <summary>
		/// Looks each language's LanguageCode up as a country key. Results keep the order of
		/// languages, and codes with no entry are skipped.
		/// </summary>
		public IEnumerable<Shared.Model.Country> GetCountryList(Shared.Language[] languages)
	    {
		    List<Shared.Model.Country> tempList = new List<Shared.Model.Country>();
		    foreach (var language in languages)
		    {
				if (countries.TryGetValue(language.LanguageCode, out var country))
			    {
					tempList.Add(country);
			    }
		    }

			return tempList;
	    }

        public string[] GetCountryList(string countryCodes)
        {
            // Splits on commas without trimming, so "USA, GBR" looks up " GBR" too. Each code that
            // misses yields a null element, and the array keeps its position.
            return countryCodes.Split(',').Select(GetCountryName).ToArray();
        }

        public string GetCountryName(string countryCode)
        {
            if (countries.TryGetValue(countryCode, out var country))
            {
                return country.Name;
            }

            // Each miss is reported with the failing code before null is returned.
            analytics.TrackEvent("countryHandler", "getName", countryCode, true);
            return null;
        }
    }
}
