using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>Builds the grid column for one column item (as a template selector picks a template for an item).</summary>
    public abstract class DataGridColumnFactory
    {
        public abstract DataGridColumn Generate(object item, DependencyObject container);
    }
}
