using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The EnumMember values are the member names, so stored data uses the member names.
    /// </summary>
    [DataContract(Name = "GasLiftInputOption")]
    public enum GasLiftInputOption
    {
        [EnumMember(Value = "UseGasSpecificGravity")]
        UseGasSpecificGravity,
        [EnumMember(Value = "AssociateExistingFluid")]
        AssociateExistingFluid,
        [EnumMember(Value = "GasLiftValveLiquid")]
        GasLiftValveLiquid,
        [EnumMember(Value = "IpoPt")]
        IpoPt,
        // Named by callers of another version; no value of this model sets them.
        Mapping,
        NotDefined,
        [EnumMember(Value = "ManualEntry")]
        ManualEntry = 6,
    }
}
