using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Whether the x axis shows dates or elapsed time.
    /// </summary>
    public enum ElapsedOptions
    {
        [Description("Date")]
        Date,
        [Description("Elapsed Months")]
        ElapsedMonths,
        [Description("Elapsed Days")]
        ElapsedDays,
        // The names the type-well chart gives the same options.
        None = Date,
        TrueDate = Date,
        Calendar = Date,
        CommonTime = Date,
        Monthly = ElapsedMonths,
        MonthsOnProduction = ElapsedMonths,
        Days = ElapsedDays,
        Daily = ElapsedDays,
        DaysOnProduction = ElapsedDays
    }
}
