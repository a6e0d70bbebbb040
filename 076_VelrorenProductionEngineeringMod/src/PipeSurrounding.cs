using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Pipe environment.
    /// </summary>
    [DataContract(Name = "PipeSurrounding")]
    public enum PipeSurrounding
    {
        /// <summary>
        /// Uninsulated pipe coated with concrete in insulated trench.
        /// </summary>
        [Description("Insulated")]
        [EnumMember(Value = "Insulated")]
        Insulated = 0,

        /// <summary>
        /// Coated pipe uninsulated.
        /// </summary>
        [Description("Coated")]
        [EnumMember(Value = "Coated")]
        Coated = 1,

        /// <summary>
        /// Bare pipe.
        /// </summary>
        [Description("Bare (in air)")]
        [EnumMember(Value = "BareInAir")]
        BareInAir = 2,

        /// <summary>
        /// Bare pipe.
        /// </summary>
        [Description("Bare (in water)")]
        [EnumMember(Value = "BareInWater")]
        BareInWater = 3,

        /// <summary>
        /// User supplied.
        /// </summary>
        [Description("User supplied")]
        [EnumMember(Value = "UserSupplied")]
        UserSupplied = 4,
        // Named by callers of another version; no value of this model sets them.
        Buried,
        OnSeafloor,
    }
}
