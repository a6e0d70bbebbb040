using System.Linq;
using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum UserDeclineRateType
    {
        /// <summary>
        /// Numbered 0 to 4 by position, with HistoricalRegression as the default. The last three
        /// labels each name the pair of inputs used.
        /// </summary>
        [Description("Historical Regression")]
        HistoricalRegression,
        [Description("User Defined")]
        UserDefined,
        [Description("Calculate from Reserves and End Rate")]
        CalculateFromReservesAndEndRate,
        [Description("Calculate from Reserves and Schedule Time")]
        CalculateFromReservesAndScheduleTime,
        [Description("Calculate from End Rate and Schedule Time")]
        CalculateFromEndRateAndScheduleTime,

        // A decline rate from the tangent of the fit (the decline curve analysis's).
        Tangency
    }
}
