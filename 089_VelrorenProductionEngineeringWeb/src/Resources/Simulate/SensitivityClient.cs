/*
 * Holds a sensitivity setting: the variable reference as an id/type dictionary plus the values to
 * try. It is built either from a sensitivity variable and its values or from JSON.
 */
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public class SensitivityClient : ISensitivity
    {
        /// <summary>
        /// Leaves all three properties null until they are assigned.
        /// </summary>
        public SensitivityClient()
        {
        }

        public SensitivityClient(ISensitivityVariable var, IEnumerable<double> values)
        {
            // Type is None here, whereas the JSON constructor gives Some.
            Type = StrictOption.None<string>();

            // Only the parts of the variable that are present are copied, so the dictionary may
            // hold neither, one or both of "@id" and "@type".
            var v = new Dictionary<string, string>();
            if (var.Id.IsSome)
            {
                v["@id"] = var.Id.Value;
            }
            if (var.Type.IsSome)
            {
                v["@type"] = var.Type.Value;
            }
            Variable = StrictOption.Some<IDictionary<string, string>>(v);

            Values = StrictOption.Some<IEnumerable<double>>(values);
        }

        public SensitivityClient(IJsonMapFacade json)
        {
            Preconditions.ArgumentNotNull(json, "json");

            // Missing tokens give empty defaults wrapped in Some, so Type is Some("") rather than
            // None when "@type" is absent.
            Type = StrictOption.Some<string>(json.TokenExists("@type") ? json.Get<string>("@type") : string.Empty);
            Variable = StrictOption.Some<IDictionary<string, string>>(json.TokenExists("Variable") ? json.Get<IDictionary<string, string>>("Variable") : new Dictionary<string, string>());
            Values = StrictOption.Some<IEnumerable<double>>(json.TokenExists("Values") ? json.Get<IEnumerable<double>>("Values") : new List<double>());
        }

        public IStrictOption<string> Type { get; set; }

        public IStrictOption<IDictionary<string, string>> Variable { get; set; }

        public IStrictOption<IEnumerable<double>> Values { get; set; }
    }
}
