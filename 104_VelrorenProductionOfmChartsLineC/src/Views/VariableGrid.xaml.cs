/*
 * Moves a curve between Y axes when its row is dragged from one axis's curve list box to another,
 * then tidies the graph's axes. The drop handler resolves the curve, its source axis, the target
 * axis and an insert position from the visual tree, and moves the curve in the model. Afterwards,
 * axes holding curves are made visible, empty ones are removed, and one hidden empty axis is
 * appended at the end. The view model's YAxes is then reset to refresh the display, and the
 * drag-end handler rebuilds the charts from the view model saved during the drop.
 */
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.DragDrop;
using Infragistics.Windows;

namespace Velroren.Production.Ofm.Charts.LineChart.Views
{
    using Utilities = Infragistics.Windows.Utilities;

    /// <summary>
    /// Interaction logic for Variable grid.
    /// </summary>
    public partial class VariableGrid
    {
        #region Private Attributes

        /// <summary>
        /// Saved by DragSourceOnDrop once the outer graph list box is found; DragSourceOnDragEnd
        /// does nothing while it is null.
        /// </summary>
        private LineGraphViewModel viewModel;
        #endregion

        #region Public Properties

        /// <summary>
        /// CLR wrapper over CategoriesItemsSourceProperty, which defaults to null.
        /// </summary>
        public IEnumerable<object> CategoriesItemsSource
        {
            get
            {
                return (IEnumerable<object>)GetValue(CategoriesItemsSourceProperty);
            }

            set
            {
                SetValue(CategoriesItemsSourceProperty, value);
            }
        }

        #endregion

        #region Constructors

        public VariableGrid()
        {
            this.InitializeComponent();
        }

        #endregion
        #region Event Handlers

        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            FrameworkElement dragSource = e.DragSource as FrameworkElement;
            var sourceItem = dragSource?.DataContext as CurveContainer;
            if (sourceItem == null)
            {
                return;
            }

            var sourceListBox = Utilities.GetAncestorFromType(dragSource, typeof(ListBox), false) as ListBox;
            // Only rows inside a list box bound to an OfmListViewModel are accepted as drag
            // sources.
            if (!(sourceListBox?.ItemsSource is OfmListViewModel))
            {
                return;
            }

            FrameworkElement dropTarget = e.DropTarget as FrameworkElement;
            if (dropTarget == null)
            {
                return;
            }

            // Null when the drop lands on an empty area instead of a curve row; the curve is then
            // inserted at position 0.
            var dropTargetItem = dropTarget.DataContext as CurveContainer;
            ListBox dropTargetListBox;
            // A Grid drop target holds an axis's curve list box as a child, so it is searched
            // downward; any other target sits inside that list box, so it is searched upward.
            if (e.DropTarget is Grid)
            {
                dropTargetListBox = dropTarget.FindVisualChildren<ListBox>().FirstOrDefault();
            }
            else
            {
                dropTargetListBox = Utilities.GetAncestorFromType(dropTarget, typeof(ListBox), false) as ListBox;
            }

            var dropTargetOfmList = dropTargetListBox?.ItemsSource as OfmListViewModel;
            if (dropTargetOfmList == null)
            {
                return;
            }

            var targetIndex = dropTargetItem == null ? 0 : dropTargetOfmList.IndexOf(dropTargetItem);

            var sourceTrackSelection =
                (sourceListBox.DataContext as ChartYAxisViewModel)?.OfmModel as OfmYAxis;
            if (sourceTrackSelection == null)
            {
                return;
            }

            // If the list box carries no axis view model, the drop target's own DataContext is
            // tried before giving up.
            var dropTrackSelection = (dropTargetListBox.DataContext as ChartYAxisViewModel);
            if (dropTrackSelection == null)
            {
                dropTrackSelection = dropTarget.DataContext as ChartYAxisViewModel;
                if (dropTrackSelection == null)
                {
                    return;
                }
            }

            var targetTrackSelection = dropTrackSelection.OfmModel as OfmYAxis;
            if (targetTrackSelection == null)
            {
                return;
            }

            var curve = sourceItem.OfmModel as OfmCurveContainer;
            if (curve == null)
            {
                return;
            }

            sourceTrackSelection.CurveContainers.Remove(curve);
            targetTrackSelection.CurveContainers.Insert(targetIndex, curve);

            // The target axis now holds a curve, so it no longer counts as a placeholder.
            dropTrackSelection.IsPlaceholder = false;

            // The curve list boxes are items of an outer list box whose DataContext is the graph
            // view model.
            var graphListBox = Utilities.GetAncestorFromType(dropTargetListBox, typeof(ListBox), false) as ListBox;
            if (graphListBox == null)
            {
                return;
            }

            viewModel = graphListBox.DataContext as LineGraphViewModel;

            var lineGraph = viewModel?.OfmModel as OfmLineGraph;
            if (lineGraph == null)
            {
                return;
            }

            // Empty axes are collected first and removed in a second loop, so the axis collection
            // is not changed while it is being enumerated.
            var toBeRemovedYAxes = new List<OfmYAxis>();
            foreach (var yAxe in lineGraph.YAxes.OfType<OfmYAxis>())
            {
                if (yAxe.CurveContainers.Count > 0)
                {
                    if (!yAxe.IsVisible)
                    {
                        yAxe.IsVisible = true;
                    }
                }
                else
                {
                    toBeRemovedYAxes.Add(yAxe);
                }
            }

            foreach (var ofmYAxis in toBeRemovedYAxes)
            {
                lineGraph.YAxes.Remove(ofmYAxis);
            }

            // After the cleanup, every remaining axis holds a curve, so this new hidden axis is
            // the only empty one, left at the end as a drop target.
            lineGraph.YAxes.Add(new OfmYAxis("Line") { IsVisible = false });
            // Setting YAxes to null and back changes it twice, so anything reacting to a change of
            // YAxes refreshes even though the same object is restored.
            IYAxisCollectionViewModel yAxixe = viewModel.YAxes;
            viewModel.YAxes = null;
            viewModel.YAxes = yAxixe;
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
            // Runs at the end of every drag, but only rebuilds once a drop has stored the view
            // model.
            viewModel?.BuildMultiCharts(true);
        }

        private void DragSourceOnDragStart(object sender, DragDropEventArgs e)
        {
        }
        #endregion
        #region Dependency Properties

        /// <summary>
        /// The categories items source property
        /// </summary>
        public static readonly DependencyProperty CategoriesItemsSourceProperty =
            DependencyProperty.Register("CategoriesItemsSource", typeof(IEnumerable<object>), typeof(VariableGrid), new PropertyMetadata(null));
        #endregion
    }
}
