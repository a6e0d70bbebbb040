using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Time bucket for grouping data; None keeps raw samples.
    /// </summary>
    public enum GroupByOptions
    {
        [Description("None")] None,

        [Description("Second")] Second,

        [Description("Minute")] Minute,

        [Description("Hour")] Hour,
        
        [Description("Day")] Day,

        [Description("Month")] Month,

        [Description("Quarter")] Quarter,

        [Description("Year")] Year,

        [Description("Decade")] Decade
    }
}
