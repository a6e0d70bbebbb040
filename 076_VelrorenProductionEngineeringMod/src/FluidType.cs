using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// The FluidType enumeration determines whether fluids are required to have "liquid"
    /// or "gas" states to perform a successful PT flash.
    /// </summary>
    [DataContract(Name = "FluidType")]
    public enum FluidType
    {
        /// <summary>
        /// Each value names the state the fluid must reach for the flash to succeed.
        /// </summary>
        [EnumMember(Value = "liquid"), Description("Liquid")]
        liquid,
        [EnumMember(Value = "gas"), Description("Gas")]
        gas,
        /// <summary>
        /// water counts as its own type, separate from liquid.
        /// </summary>
        [EnumMember(Value = "water"), Description("Water")]
        water,
        // Named by callers of another version; no value of this model sets them.
        Mix,
    }
}
