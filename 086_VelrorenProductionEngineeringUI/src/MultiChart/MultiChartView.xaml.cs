/*
 * Code-behind for a user control that, whenever its DataContext becomes a MultiChartViewModel,
 * sets every column of both the upper and lower grids to that view model's KeyColumnWidth.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Grid;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.MultiChart
{
    /// <summary>
    /// Interaction logic for MultiChartView.xaml
    /// </summary>
    public partial class MultiChartView : UserControl
    {
        public MultiChartView()
        {
            InitializeComponent();
            DataContextChanged += (sender, args) =>
            {
                // A null or other-typed DataContext leaves the existing column widths unchanged.
                if (!(args.NewValue is MultiChartViewModel viewModel))
                {
                    return;
                }
                SetGridColumnWidth(UpperGrid, viewModel.KeyColumnWidth);
                SetGridColumnWidth(LowerGrid, viewModel.KeyColumnWidth);
            };
        }
        private void SetGridColumnWidth(DataGrid grid, double width)
        {
            if(grid is null)
            {
                return;
            }
            foreach(var column in grid.Columns)
            {
                // Every column gets the same fixed width, so 120 makes each column 120 units wide.
                column.Width = new DataGridLength(width);
            }
        }
    }
}
