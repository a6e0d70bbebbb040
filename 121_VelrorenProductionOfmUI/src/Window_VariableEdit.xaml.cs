/*
 * Declares the end handler for the calculated-variable dialog; it receives only the sender.
 */
using System.Windows;

namespace Velroren.Production.Ofm.UI
{
    public delegate void EndCalcVarDialog(object sender);
}
