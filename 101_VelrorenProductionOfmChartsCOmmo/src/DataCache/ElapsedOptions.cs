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
        ElapsedDays
    }
}
