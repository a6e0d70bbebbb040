/*
 * Declares two enums with the same names and the same explicit, non-contiguous numbers, and only
 * the locale one carries ResourceEnumConverter. A cast between them keeps the number, so the names
 * line up only while both lists stay identical.
 */
using System.Windows.Controls;
using System.Windows;

namespace Velroren.Production.Ofm.UI
{
    public enum TableTypeEnum
    {
        Static = 5,
        Monthly = 1,
        Daily = 2,
        Hourly = 32,
        Minute = 33,
        Second = 34,
        Sporadic = 7,
        Other = 8
    }

    [System.ComponentModel.TypeConverter(typeof(Velroren.Production.Ofm.UI.Converters.ResourceEnumConverter))]
    public enum TableTypeLocaleEnum
    {
        Static = 5,
        Monthly = 1,
        Daily = 2,
        Hourly = 32,
        Minute = 33,
        Second = 34,
        Sporadic = 7,
        Other = 8
    }
}
