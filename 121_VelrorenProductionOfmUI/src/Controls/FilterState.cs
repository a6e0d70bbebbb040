using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velroren.Production.Ofm.Connectors;
using System.Windows;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI.Controls
{
    /// <summary>
    /// Kinds of change a filter reports through FilterActionEventHandler.
    /// </summary>
    public enum eFilterAction
    {
        Activated,
        Deactivated,
        ClearAll
    }

    public delegate void FilterActionEventHandler(object sender, FilterEventArguments filterArguments);
}
