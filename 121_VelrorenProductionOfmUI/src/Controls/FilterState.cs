/*
 * Defines the filter actions and the handler signature for filter events; Add and ShowInGrid share
 * Activated's value and HideFromGrid shares Deactivated's, so a switch can't list them as separate
 * cases.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI.Controls
{
    public enum eFilterAction
    {
        Activated,
        Deactivated,
        ClearAll,
        // The names the filter tree and its listeners use.
        Add = Activated,
        ShowInGrid = Activated,
        HideFromGrid = Deactivated
    }

    public delegate void FilterActionEventHandler(object sender, FilterEventArguments filterArguments);
}
