using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// No EnumMember attributes, so stored data uses the member names.
    /// </summary>
    [DataContract(Name = "GasLiftInputOption")]
    public enum GasLiftInputOption
    {
        UseGasSpecificGravity,
        AssociateExistingFluid,
        GasLiftValveLiquid,
        IpoPt,
        // Named by callers of another version; no value of this model sets them.
        Mapping,
        NotDefined,
        ManualEntry = 6,
    }
}
