using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using Automation;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription.SpecialSubscriptions;
using Velroren.Production.Engineering.UI.Behaviors;
using Velroren.Production.Engineering.UI.Controls;
using Velroren.Production.Engineering.UI.Controls.Localization;
using Velroren.Production.Engineering.UI.Grid.Columns;
using ListBox = System.Windows.Controls.ListBox;
using Region = Velroren.Production.Engineering.UI.Controls.Region;
using ScrollBar = System.Windows.Controls.Primitives.ScrollBar;
using TextBox = System.Windows.Controls.TextBox;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// Supplies header text as a string, one call per provider. Callers copying grid content to the
    /// clipboard can ask an item for its own header text.
    /// </summary>
    public interface IClipboardHeaderProvider
    {
        string GetClipboardHeaderText();
    }
}
