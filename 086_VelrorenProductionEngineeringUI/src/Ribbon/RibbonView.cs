using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>A view that carries its own ribbon; a dialog shows it unscrolled.</summary>
    public class RibbonView : ContentControl
    {
    }
}
