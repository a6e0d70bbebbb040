using System.Linq;
using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum CalculatedForecastOption
    {
        /// <summary>
        /// None is zero, so an unset option means not calculated. Labels come from Description, not
        /// from member names.
        /// </summary>
        [Description("Not calculated")]
        None,
        [Description("Calculate from selected phase and ratio")]
        FromPhaseAndRatio,
        [Description("Calculate from selected phase and constant multiplier")]
        FromPhaseAndConstantMultiplier
        ,
        [Description("Calculate from selected phase and variable multiplier")]
        FromPhaseAndVariableMultiplier,
        [Description("Calculate from selected variable")]
        FromVariable
    }
}
