/*
 * Declares handler signatures that pass one flag to enable or disable the add and delete buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.UI
{
    public delegate void EnableAddCalcVarBtnHandler(bool bEnable);
    public delegate void EnableDeleteCalcVarBtnHandler(bool bEnable);
}
