using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Each value equals its System.TypeCode counterpart, so a cast between the two enums gives the
    /// matching code.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "This enum doesn't directly represent a collection of flags.")]
    public enum ResultValueTypeCode
    {
        // Set these explicitly to match the epiSuite "types"; this makes it easy to map to the system's constants but the real purpose is to catch any potential changes.
        Double = 14, // TypeCode.Double
        String = 18, // TypeCode.String
        Date = 16,   // TypeCode.DateTime
        Int32 = 9,   // TypeCode.Int32
        DateTime = Date,
        Int = Int32,
        Number = Double, // the CDF chart's name

        // A result that is a unit schematic (a picture of the well), not a value to plot.
        UnitSchematic = 1,
    }
}
