/*
 * Declares the Current, English and Metric display unit choices, with ResourceEnumConverter
 * attached as the type converter.
 */
using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI
{
    [System.ComponentModel.TypeConverter(typeof(Velroren.Production.Ofm.UI.Converters.ResourceEnumConverter))]
    public enum DisplayUnitEnum
    {
        Current,
        English,
        Metric
    }
}
