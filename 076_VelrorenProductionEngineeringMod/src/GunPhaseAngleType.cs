/*
 * Names gun phasing patterns. The first 23 members have explicit values from 1 to 23, and
 * Description shows the angle pattern; for example, p120_p60 displays as 120/60. The members after
 * Random are numbered implicitly, carry no EnumMember and so fall outside the data contract. No
 * member is 0, so a default value matches none.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GunPhaseAngleType")]
    public enum GunPhaseAngleType
    {
        /// <summary>
        /// zero holds the value 1, not 0, and displays as 0 (360).
        /// </summary>
        [EnumMember(Value = "zero"), Description("0 (360)")]
        zero = 1,
        [EnumMember(Value = "p45"), Description("45")]
        p45 = 2,
        [EnumMember(Value = "p60"), Description("60")]
        p60 = 3,
        [EnumMember(Value = "p72"), Description("72")]
        p72 = 4,
        [EnumMember(Value = "p90"), Description("90")]
        p90 = 5,
        [EnumMember(Value = "p99"), Description("99")]
        p99 = 6,
        [EnumMember(Value = "p120"), Description("120")]
        p120 = 7,
        [EnumMember(Value = "p120_p60"), Description("120/60")]
        p120_p60 = 8,
        [EnumMember(Value = "p135_p45"), Description("135/45")]
        p135_p45 = 9,
        [EnumMember(Value = "p140_p20"), Description("140/20")]
        p140_p20 = 10,
        [EnumMember(Value = "p180"), Description("180")]
        p180 = 11,
        /// <summary>
        /// The pm members display as plus-or-minus angles; for example, pm45 (14) shows +/-45 and
        /// zero_pm45 (15) shows 0,+/-45.
        /// </summary>
        [EnumMember(Value = "pm10"), Description("+/-10")]
        pm10 = 12,
        [EnumMember(Value = "pm20"), Description("+/-20")]
        pm20 = 13,
        [EnumMember(Value = "pm45"), Description("+/-45")]
        pm45 = 14,
        [EnumMember(Value = "zero_pm45"), Description("0,+/-45")]
        zero_pm45 = 15,
        [EnumMember(Value = "pm60"), Description("+/-60")]
        pm60 = 16,
        [EnumMember(Value = "zero_pm60"), Description("0,+/-60")]
        zero_pm60 = 17,
        [EnumMember(Value = "pm90"), Description("+/-90")]
        pm90 = 18,
        [EnumMember(Value = "p45_pndlm"), Description("45 pndlm")]
        p45_pndlm = 19,
        [EnumMember(Value = "zero_pm35"), Description("0,+/-35")]
        zero_pm35 = 20,
        [EnumMember(Value = "moeb45"), Description("Moeb45")]
        moeb45 = 21,
        [EnumMember(Value = "p120_p40"), Description("120/40")]
        p120_p40 = 22,
        /// <summary>
        /// Random is the last explicit value, 23, and an EnumMember with no Value serializes under
        /// the member name itself.
        /// </summary>
        [EnumMember] Random = 23,
        /// <summary>
        /// Implicit numbering starts here: Top90 is 24, Phase20 25 and MultipleShotSuperposed180
        /// 26, running on to MultipleShotShiftedPhasing160 at 37, so inserting a member above
        /// shifts all of them.
        /// </summary>
        Top90,
        Phase20,
        MultipleShotSuperposed180,
        MultipleShotSuperposed350,
        MultipleShotSuperposed340,
        MultipleShotSuperposed315,
        MultipleShotSuperposed270,
        MultipleShotSuperposed300,
        MultipleShotSuperposed240,
        /// <summary>
        /// MultipleShotSuperposed270Alt (33) is a value distinct from MultipleShotSuperposed270
        /// (30).
        /// </summary>
        MultipleShotSuperposed270Alt,
        MultipleShotShiftedPhasing225,
        MultipleShotShiftedPhasing200,
        MultipleShotShiftedPhasing180,
        MultipleShotShiftedPhasing160
    }
}
