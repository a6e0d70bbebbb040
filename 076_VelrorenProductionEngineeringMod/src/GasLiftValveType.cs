/*
 * Names gas lift valve types, numbered by position from IPO (0) to Permanent_Millhead (8). None is
 * 6, not 0, so a zero value reads as IPO. The type itself carries no DataContract attribute.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public enum GasLiftValveType
    {
        [EnumMember(Value = "IPO"), Description("IPO")]
        IPO,
        [EnumMember(Value = "PPON"), Description("PPO-N")]
        PPON,
        [EnumMember(Value = "PPOS"), Description("PPO-S")]

        PPOS,
        [EnumMember(Value = "Dummy"), Description("Dummy")]
        Dummy,
        [EnumMember(Value = "Orifice"), Description("Orifice")]
        Orifice,
        /// <summary>
        /// The EnumMember value Throttling differs from the member name ThrottlingValve, so lookups
        /// by serialized text must use Throttling.
        /// </summary>
        [EnumMember(Value = "Throttling"), Description("Throttling")]
        ThrottlingValve,
        // Named by callers of another version; no value of this model sets them.
        None,
        OnOffValve,
        Permanent_Millhead,
    }
}
