// Written for the build: the country names by ISO code that the perforation analysis summary
// shows for its operation's country, taken from the framework's region data; the calculation type
// that the network profile results are tagged with (its name was a hidden string).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    partial class Constants
    {
        internal const string CALCULATIONTYPE_SYSTEM = "CALCULATIONTYPE_SYSTEM";

        private static readonly Lazy<IReadOnlyDictionary<string, string>> s_countriesByCode = new Lazy<IReadOnlyDictionary<string, string>>(() =>
        {
            var countries = new Dictionary<string, string>();
            foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                try
                {
                    var region = new RegionInfo(culture.Name);
                    if (!countries.ContainsKey(region.TwoLetterISORegionName))
                        countries.Add(region.TwoLetterISORegionName, region.EnglishName);
                }
                catch (ArgumentException)
                {
                    // A culture without a region names no country.
                }
            }
            return countries;
        });

        internal static IReadOnlyDictionary<string, string> CountriesByCode => s_countriesByCode.Value;
    }
}
