using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Describes the available gas Z correlations that is available in the blackoil
    /// PVT manager.
    /// </summary>
    [DataContract(Name = "GasZCorrelation")]
    [DefaultValue(GasZCorrelation.Standing)]
    public enum GasZCorrelation
    {
        /// <summary>
        /// The DefaultValue attribute names Standing (2), but an unset field holds 0, which is
        /// Robinsonetal.
        /// </summary>
        [EnumMember(Value = "Robinsonetal"), Description("Dranchuk, Purvis and Robinson (1973)")]
        Robinsonetal,
        [EnumMember(Value = "HallAndYarborough"), Description("Hall and Yarborough (1973)")]
        HallAndYarborough,
        /// <summary>
        /// Standing is the last member, so adding a member after it leaves its number unchanged.
        /// </summary>
        [EnumMember(Value = "Standing"), Description("Standing and Katz (1942)")]
        Standing,
        BrillAndBeggs
    }
}
