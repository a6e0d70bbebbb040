/*
 * One result series: the variable, the entity and case it belongs to, and its values as untyped
 * objects, plus flags marking sensitivity or custom-variable results.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    public interface IResult {
        IStrictOption<IVariableInfo> Variable { get; set; }

        IStrictOption<IWebApiLink> InvolvedEntity { get; set; }

        IStrictOption<IWebApiLink> Case { get; set; }

        IStrictOption<IEnumerable<object>> ResultValues { get; set; }

        bool IsSensitivityResult { get; }

        bool IsCustomVariableResult { get; }

        string NodeName { get; }
    }
}
