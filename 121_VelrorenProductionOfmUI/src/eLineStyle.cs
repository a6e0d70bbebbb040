/*
 * Names the line styles None, Solid, Dotted, Dashed and DashDot, with None as the zero value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI
{
    public enum eLineStyle
    {
        None,
        Solid,
        Dotted,
        Dashed,
        DashDot
    }
}
