/*
 * A FrameworkElement whose only content is a SpreadSheetGrid dependency property, so XAML can hold
 * a CustomDataGrid reference in it by binding or setting it.
 */
using System.Windows;
using Velroren.Production.Engineering.UI.Grid;

namespace Velroren.Production.Engineering.UI.Chart
{
    public sealed class ChartCustomDataGridHelper : FrameworkElement
    {
        /// <summary>
        /// Reads and writes go through the dependency property, whose default value is null.
        /// </summary>
        public CustomDataGrid SpreadSheetGrid
        {
            get { return (CustomDataGrid)GetValue(SpreadSheetGridProperty); }
            set { SetValue(SpreadSheetGridProperty, value); }
        }

        // Register as a DependencyProperty
        public static readonly DependencyProperty SpreadSheetGridProperty = DependencyProperty.Register("SpreadSheetGrid", typeof(CustomDataGrid),
                                                                                                        typeof(ChartCustomDataGridHelper),
                                                                                                        new PropertyMetadata(null));
    }
}
