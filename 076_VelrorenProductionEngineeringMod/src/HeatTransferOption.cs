/*
 * Chooses how the heat transfer U value is obtained: a single input value, several input values,
 * or a calculated value, with explicit values 0 to 2. The CA1027 suppression stops these
 * sequential values from being flagged as candidates for Flags. The type itself has no
 * DataContract attribute.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// This type defines the USystemOption to use in the DownholeData.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    public enum HeatTransferOption
    {
        [EnumMember(Value = "InputSingleUValue"), Description("Input Single U Value")]
        InputSingleUValue = 0,
        [EnumMember(Value = "InputMultipleUValues"), Description("Input Multiple U Values")]
        InputMultipleUValues = 1,
        [EnumMember(Value = "CalculateUValue"), Description("Calculate U Value")]
        CalculateUValue = 2
    }
}
