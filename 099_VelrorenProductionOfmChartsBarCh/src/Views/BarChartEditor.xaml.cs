/*
 * Code-behind for the bar chart editor that reorders Y axes by drag and drop and keeps resetting
 * the ShowOptions flag. The viewModel field is set on every data-context change and again from the
 * ListBox's data context during a drop. DragSourceOnDragEnd then redraws the chart through
 * whatever that field holds.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.BarChart.Views
{
    public partial class BarChartEditor
    {
        private BarChartEditorViewModel viewModel;

        public BarChartEditor()
        {
            InitializeComponent();
            DataContextChanged +=
                new System.Windows.DependencyPropertyChangedEventHandler(BarChartEditor_DataContextChanged);
        }

        /// <summary>
        /// Any data context that is not a BarChartEditorViewModel sets the field to null, which
        /// makes DragSourceOnDragEnd return early.
        /// </summary>
        private void BarChartEditor_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            viewModel = e.NewValue as BarChartEditorViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged += ViewModelPropertyChanged;
            }

        }

        /// <summary>
        /// Whenever the view model reports ShowOptions as true, it is set straight back to false.
        /// </summary>
        private void ViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ShowOptions" && viewModel.ShowOptions)
            {
                viewModel.ShowOptions = false;
            }
        }

        /// <summary>
        /// Indices are read from the dragged ListBox's Items but applied to viewModel.YAxes, so
        /// both must list the axes in the same order. With [A,B,C,D], dragging A (index 0) onto C
        /// (index 2) inserts at 3 and removes 0, giving [B,C,A,D]. Dragging C onto A inserts at 0
        /// and removes 3, giving [C,A,B,D].
        /// </summary>
        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            var sourceViewModel = ((DragDropEventArgs)e).DragSource.FindVisualAncestor<Grid>().DataContext as YAxisViewModel;

            if (sourceViewModel == null)
            {
                return;
            }

            var dropViewModel = ((DragDropEventArgs)e).DropTarget.FindVisualAncestor<Grid>().DataContext as YAxisViewModel;
            if (dropViewModel == null)
            {
                return;
            }

            var draggedItemList = ((DragDropEventArgs)e).DragSource.FindVisualAncestor<ListBox>();
            var currentIndex = draggedItemList.Items.IndexOf(sourceViewModel);
            var newIndex = draggedItemList.Items.IndexOf(dropViewModel);

            if (currentIndex == newIndex)
            {
                return;
            }
            viewModel = draggedItemList.DataContext as BarChartEditorViewModel;
            if (viewModel == null)
            {
                return;
            }

            // With four axes, a drop on index 3 becomes a drop on index 2; with one axis, Math.Max
            // keeps the index at 0.
            if (newIndex == viewModel.YAxes.Count - 1)
            {
                //with grid header and 1 list record; GridHeader.index:0, ListRecord1.index:1 and Standard.Border.index:2
                //if index 2 or larger than list, retain order
                newIndex = Math.Max(0, viewModel.YAxes.Count - 2);
            }
            // The last entry is never moved; a drag that starts from it changes nothing.
            if (currentIndex == viewModel.YAxes.Count - 1)
            {
                return;
            }
            {
                if (currentIndex < newIndex)
                {
                    viewModel.YAxes.Insert(newIndex + 1, sourceViewModel);
                    viewModel.YAxes.RemoveAt(currentIndex);
                }
                else
                {
                    var indexToRemove = currentIndex + 1;
                    if (viewModel.YAxes.Count + 1 > indexToRemove)
                    {
                        viewModel.YAxes.Insert(newIndex, sourceViewModel);
                        viewModel.YAxes.RemoveAt(indexToRemove);
                    }
                }

                // Without an OfmModel the method returns after reordering the view models, so the
                // series are not cleared and the variable list is not rebuilt.
                var ofmBarChart = viewModel.OfmModel;
                if (ofmBarChart == null)
                {
                    return;
                }
                var yAxisList = ofmBarChart.YAxes.ToList();
                if (currentIndex < newIndex)
                {
                    yAxisList.Insert(newIndex + 1, sourceViewModel.OfmModel);
                    yAxisList.RemoveAt(currentIndex);
                }
                else
                {
                    var indexToRemove = currentIndex + 1;
                    if (yAxisList.Count + 1 > indexToRemove)
                    {
                        yAxisList.Insert(newIndex, sourceViewModel.OfmModel);
                        yAxisList.RemoveAt(indexToRemove);
                    }
                }

                viewModel.ChartViewModel.ClearSeries();
                viewModel.RebuildBarEditorVariableList();

            }
        }

        /// <summary>
        /// Runs after every drag, including one the drop handler ignored, and uses the viewModel
        /// field as left by the last data-context change or drop.
        /// </summary>
        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
            if (viewModel == null)
            {
                return;
            }

            var xAxisViewModel = viewModel.ChartViewModel.XAxisViewModel;
            viewModel.ChartViewModel.XAxisViewModel = null;
            viewModel.ChartViewModel.XAxisViewModel = xAxisViewModel;    // removes axis line

            // re-render the curves to account for change in Column ordering
            viewModel.ChartViewModel.ReCalculate();
        }
    }
}
