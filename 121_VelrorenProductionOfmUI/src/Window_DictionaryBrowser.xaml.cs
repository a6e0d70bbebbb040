/*
 * Declares the handler signature that reports which named property of a calculated variable
 * changed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    public delegate void PropertyValueChangedHandler(CalculatedVariable var, string propertyName);
}
