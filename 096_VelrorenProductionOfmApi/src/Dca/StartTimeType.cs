using System.ComponentModel;

namespace Velroren.Production.Ofm.Api.Dca
{
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum StartTimeType
    {
        /// <summary>
        /// CalendarDate carries the label Date. Numbering follows position, so LastHistoricalDate
        /// is 2 and FromHistorical is 3.
        /// </summary>
        [Description("Date")]
        CalendarDate,

        [Description("Months From End")]
        MonthsFromEnd,

        [Description("Last Historical Date")]
        LastHistoricalDate,

        [Description("From Historical")]
        FromHistorical,

        // The decline curve analysis's names, and a start calculated from a rate.
        CalculatedFromRate,
        Historical = FromHistorical
    }
}
