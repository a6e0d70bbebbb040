/*
 * Wraps an optional, mutable collection of sensitivity variables; an absent option differs from an
 * empty collection.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    public interface ISensitivityVariablesClientResponse {
        IStrictOption<ICollection<ISensitivityVariable>> SensitivityVariables { get; set; }
    }
}
