using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Primitives
{
    /// <summary>A short tip shown in an editor beside the inputs it explains; its content is the tip.</summary>
    public class QuickTipContentItem : ContentControl
    {
    }
}
