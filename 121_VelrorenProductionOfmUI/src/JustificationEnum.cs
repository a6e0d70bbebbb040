/*
 * Declares the Left, Center and Right alignment choices, with ResourceEnumConverter attached as
 * the type converter.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI
{
    [System.ComponentModel.TypeConverter(typeof(Velroren.Production.Ofm.UI.Converters.ResourceEnumConverter))]
    public enum JustificationEnum
    {
        Left,
        Center,
        Right,
    }
}
