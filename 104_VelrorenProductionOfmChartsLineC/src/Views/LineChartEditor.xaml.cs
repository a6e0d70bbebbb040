/*
 * Reorders a line graph's Y axes when one axis row in a list box is dragged onto another. The drop
 * handler finds both rows and the list box in the visual tree, then applies the same move to the
 * view model's axes and the model's axes before rebuilding the charts. The last axis stays last,
 * and the view model found on a drop is kept for the drag-end refresh.
 */
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System.Linq;
using System.Windows.Controls;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.LineChart.Views
{
    /// <summary>
    /// Interaction logic for LineChartEditor.xaml
    /// </summary>
    public partial class LineChartEditor
    {
        /// <summary>
        /// Set by DragSourceOnDrop once the list box's graph view model is found;
        /// DragSourceOnDragEnd does nothing while it is still null.
        /// </summary>
        private LineGraphViewModel viewModel;
        /// <summary>
        /// Initializes a new instance of the <see cref="LineChartEditor"/> class.
        /// </summary>
        public LineChartEditor()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            var sourceItem = e.DragSource.FindVisualAncestor<Grid>().DataContext as ChartYAxisViewModel;
            if (sourceItem == null)
            {
                return;
            }

            var dropTargetItem = e.DropTarget.FindVisualAncestor<Grid>().DataContext as ChartYAxisViewModel;
            if (dropTargetItem == null)
            {
                return;
            }

            var listBox = e.DragSource.FindVisualAncestor<ListBox>();

            var sourceIndex = listBox.Items.IndexOf(sourceItem);
            var targetIndex = listBox.Items.IndexOf(dropTargetItem);

            if (sourceIndex == targetIndex)
            {
                return;
            }

            viewModel = listBox.DataContext as LineGraphViewModel;
            if (viewModel == null)
            {
                return;
            }

            // A drop on the last axis counts as a drop on the one before it, so nothing lands
            // after the last entry; with Count 1 the target becomes 0.
            if (targetIndex == viewModel.YAxes.Count - 1)
            {
                targetIndex = System.Math.Max(0, viewModel.YAxes.Count - 2);
            }

            // The last axis cannot itself be moved.
            if (sourceIndex == viewModel.YAxes.Count - 1)
            {
                return;
            }

            // Moving down inserts after the target first, so the source index stays valid: Count
            // 4, source 0, target 2 inserts at 3 and removes 0, leaving the item at 2. Moving up
            // shifts the source one place, hence removal at sourceIndex + 1: source 2, target 0
            // inserts at 0 and removes 3.
            if (sourceIndex < targetIndex)
            {
                viewModel.YAxes.Insert(targetIndex + 1, sourceItem);
                viewModel.YAxes.RemoveAt(sourceIndex);
            }
            else
            {
                int removeIndex = sourceIndex + 1;
                if (viewModel.YAxes.Count + 1 > removeIndex)
                {
                    viewModel.YAxes.Insert(targetIndex, sourceItem);
                    viewModel.YAxes.RemoveAt(removeIndex);
                }
            }

            var lineGraph = viewModel.OfmModel as OfmLineGraph;
            if (lineGraph == null)
            {
                return;
            }

            // The model's axes get the same index arithmetic on a copied list, which is then
            // wrapped in a new OfmList and assigned back so the model order matches the view.
            var yAxeCollection = lineGraph.YAxes.ToList();

            if (sourceIndex < targetIndex)
            {
                yAxeCollection.Insert(targetIndex + 1, sourceItem.OfmModel);
                yAxeCollection.RemoveAt(sourceIndex);
            }
            else
            {
                int removeIndex = sourceIndex + 1;
                if (yAxeCollection.Count + 1 > removeIndex)
                {
                    yAxeCollection.Insert(targetIndex, sourceItem.OfmModel);
                    yAxeCollection.RemoveAt(removeIndex);
                }
            }

            var collection = new OfmList<OfmYAxis>();
            foreach (var yAxe in yAxeCollection)
            {
                collection.Add(yAxe as OfmYAxis);
            }

            lineGraph.YAxes = collection;

            // Series are cleared and rebuilt so the charts follow the new axis order.
            viewModel.ClearSeries();
            viewModel.BuildMultiCharts(false);
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            viewModel.RebuildChartData(null);
        }

        #endregion
    }
}
