/*
 * Classifies gun hardware by single-bit values (Standard 1, Obsolete 2, NonStandard 4, PURE 8) and
 * by combinations ORed from them. The type has no Flags attribute, so ToString gives a name only
 * for values declared here and prints any other combination as a number.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GunHardwareType")]
    public enum GunHardwareType
    {
        // To cater for future changes.
        [EnumMember(Value = "Unknown"), Description("Unknown")]
        Unknown = -1,

        [EnumMember(Value = "Standard"), Description("Standard")]
        Standard = 1,
        [EnumMember(Value = "Obsolete"), Description("Obsolete")]
        Obsolete = 2,
        [EnumMember(Value = "NonStandard"), Description("Non-Standard")]
        NonStandard = 4,
        [EnumMember(Value = "PURE"), Description("PURE")]
        PURE = 8,
        /// <summary>
        /// STDPURE is 1 | 8 = 9, where the literal 1 equals Standard; likewise ObsPURE is 2 | 8 =
        /// 10 and NonStandardPURE is 4 | 8 = 12.
        /// </summary>
        [EnumMember(Value = "STDPURE"), Description("STD & PURE")]
        STDPURE = 1 | PURE,
        [EnumMember(Value = "ObsPURE"), Description("Obs PURE")]
        ObsPURE = Obsolete | PURE,
        [EnumMember(Value = "NonStandardPURE"), Description("Non-STD PURE")]
        NonStandardPURE = NonStandard | PURE,
        /// <summary>
        /// Mystery is 2 | 4 | 8 = 14, and its display text Unknown is the same as that of the
        /// member Unknown (-1), so a description alone cannot tell them apart.
        /// </summary>
        [EnumMember(Value = "Mystery"), Description("Unknown")]
        Mystery = Obsolete | NonStandard | PURE,
        /// <summary>
        /// None holds 0, the value of an unset field. Unknown is -1, with all bits set, so a
        /// bitwise test for PURE or any other bit is true for it.
        /// </summary>
        [EnumMember] None = 0,
        // Named by callers of another version; no value of this model sets them.
        NoData = 16,
    }
    
}
