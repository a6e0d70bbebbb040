/*
 * Same shape as a calculated variable plus a variable type; every field is a strict option, so any
 * of the identifiers, names, links or measurement may be absent and callers must check each.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using Velroren.Production.Common.Radix;

    public interface ISensitivityVariable {
        IStrictOption<string> Id { get; set; }

        IStrictOption<string> Type { get; set; }

        IStrictOption<string> HydraProperty { get; set; }

        IStrictOption<string> Name { get; set; }

        IStrictOption<string> DisplayName { get; set; }

        IStrictOption<string> VariableType { get; set; }

        IStrictOption<IWebApiLink> BaseObject { get; set; }

        IStrictOption<IWebApiLink> PropertyOwner { get; set; }

        IStrictOption<IMeasurementClient> Measurement { get; set; }
    }
}
