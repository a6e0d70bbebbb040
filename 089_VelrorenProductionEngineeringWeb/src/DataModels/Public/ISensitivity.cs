/*
 * One sensitivity: its type, the variable described as a string-to-string map, and the numeric
 * values it takes.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    public interface ISensitivity {
        IStrictOption<string> Type { get; set; }

        IStrictOption<IDictionary<string, string>> Variable { get; set; }

        IStrictOption<IEnumerable<double>> Values { get; set; }
    }
}
