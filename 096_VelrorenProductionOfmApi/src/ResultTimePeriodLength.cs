using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the common lengths of <see cref="ResultTimePeriod"/>.
    /// </summary>
    /// <remarks>
    /// The result discipline series expects enum values of 0, 1 and 2 to have specific values.
    /// The calendar lengths from Month to Second start at 128.
    /// Enum value 255 serves as an unsigned magic value for "Instant" results.
    /// </remarks>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "The naming conventions match those used in OFM.")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "This enum doesn't represent a collection of flags by values.")]
    public enum ResultTimePeriodLength 
    {
        Infinity = 0,
        
        Auto = 0x1,
        
        AllRows = 0x2,

        /// <summary>
        /// Year, HalfYear and Quarter take 3 to 5. They sit between the special values 0 to 2 and
        /// the calendar block at 128.
        /// </summary>
        Year = 3,
        HalfYear = 4, // 6 months
        Quarter = 5,  // 3 months (Q1 == Jan 1 - Mar 31)
        Month = 128,
        /// <summary>
        /// Day through Second chain from Month, giving 129, 130, 131 and 132. Changing Month moves
        /// them all, and they must stay below Instant at 255.
        /// </summary>
        Day = (int)Month + 1,
        Hour = (int)Day + 1,
        Minute = (int)Hour + 1,
        Second = (int)Minute + 1,
        Instant = 255,

        // The names the chart plug-ins give the same lengths.
        Years = Auto,
        Smart = Auto,
        All = AllRows,
        Annual = Year,
        Semiannual = HalfYear,
        Daily = Day,
        Sporadic = Instant,
        Unspecified = Infinity,
        Hourly = Hour,
        Event = Instant,

        // Sub-daily lengths the line chart names (between Hour and Day, in step with it).
        SixHour = 160,
        HalfHour = 161,
    }
}
