using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Defines what type of fluid entry the well has.
    /// </summary>
    [DataContract(Name = "FluidEntryType")]
    public enum FluidEntryType
    {
        /// <summary>
        /// SinglePoint is 0 and is the default.
        /// </summary>
        [EnumMember(Value = "SinglePoint"), Description("Single Point")]
        SinglePoint,
        /// <summary>
        /// Distributed means fluid enters along a length of the well rather than at one point.
        /// </summary>
        [EnumMember(Value = "Distributed"), Description("Distributed")]
        Distributed,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "Surface"), Description("Surface")]
        Surface = 2,
        /// <summary>
        /// NoMovement: no fluid enters the well at the perforation (the writers skip its entry point).
        /// </summary>
        [EnumMember(Value = "NoMovement"), Description("No Movement")]
        NoMovement = 3,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "Mechanical"), Description("Mechanical")]
        Mechanical = 4,
        Horizontal,
        // Named by callers of another version; no value of this model sets them.
        Oriented,
    }
}
