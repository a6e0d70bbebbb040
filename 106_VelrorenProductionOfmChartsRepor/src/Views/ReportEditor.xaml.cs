/*
 * Lets the user reorder variable groups by dragging one group onto another in the editor's list
 * box, and keeps the report model in the same order. The drop handler works out the two positions
 * from the list box items. It then moves the group in ReportViewModel.VariableColumnCollection and
 * in OfmReport.VariableGroupList. It also stores the view model in a field. The drag-end handler
 * later uses that field to recalculate results, so results are recalculated after the drop has
 * finished.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Report.Views
{
    /// <summary>
    /// UI Editor for Report
    /// </summary>
    public partial class ReportEditor
    {      
        /// <summary>
        /// Set by DragSourceOnDrop and read by DragSourceOnDragEnd; until a drop gets far enough to
        /// set it, it is null and no recalculation runs.
        /// </summary>
        private ReportViewModel viewModel;

        public ReportEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// DragSourceOnDrop
        /// </summary>
        /// <param name="sender">the event sender</param>
        /// <param name="e">the event data</param>
        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            var dragDropEventArgs = (DragDropEventArgs)e;
            // Both the dragged element and the drop target sit inside the Grid of a group
            // template, so their enclosing Grid's DataContext identifies the groups.
            var dragGrid = WPFUtility.FindVisualAncestor<Grid>((DependencyObject)dragDropEventArgs.DragSource);
            var dragViewModel = dragGrid.DataContext as ReportVariableGroupViewModel;
            if (dragViewModel == null)
            {
                return;
            }

            var dropGrid = WPFUtility.FindVisualAncestor<Grid>((DependencyObject)dragDropEventArgs.DropTarget);
            var dropViewModel = dropGrid.DataContext as ReportVariableGroupViewModel;
            if (dropViewModel == null)
            {
                return;
            }

            // Both indexes are looked up in the source list box, so a drop target from another
            // list box yields -1.
            var dragListBox = WPFUtility.FindVisualAncestor<ListBox>((DependencyObject)dragDropEventArgs.DragSource);
            var dragIndex = dragListBox.Items.IndexOf(dragViewModel);
            var dropIndex = dragListBox.Items.IndexOf(dropViewModel);

            // This test runs before the placeholder clamp below.
            if (dragIndex == dropIndex)
            {
                return;
            }

            this.viewModel = dragListBox.DataContext as ReportViewModel;
            if (this.viewModel == null)
            {
                return;
            }

            // With four groups plus the placeholder (Count 5), a drop on index 4 becomes a drop on
            // index 3, the last real group.
            if (dropIndex == this.viewModel.VariableColumnCollection.Count - 1)
            {
                // prevent drop on "Add Group" place holder
                dropIndex = Math.Max(0, this.viewModel.VariableColumnCollection.Count - 2);
            }

            if (dragIndex == this.viewModel.VariableColumnCollection.Count - 1)
            {
                // prevent drag on "Add Group" place holder
                return;
            }

            // Moving forward: inserting after the target leaves dragIndex unchanged, so the
            // original can be removed there. For example, dragging 0 onto 2 inserts at 3 and
            // removes 0, leaving the group at index 2.
            if (dragIndex < dropIndex)
            {
                this.viewModel.VariableColumnCollection.Insert(dropIndex + 1, dragViewModel);
                this.viewModel.VariableColumnCollection.RemoveAt(dragIndex);
            }
            else
            {
                // Moving backward: the insert shifts the original one place right, so it is
                // removed at dragIndex + 1.
                var nextDragIndex = dragIndex + 1;
                if (this.viewModel.VariableColumnCollection.Count + 1 > nextDragIndex)
                {
                    this.viewModel.VariableColumnCollection.Insert(dropIndex, dragViewModel);
                    this.viewModel.VariableColumnCollection.RemoveAt(nextDragIndex);
                }
            }

            var reportModel = this.viewModel.OfmModel as OfmReport;
            if (reportModel == null)
            {
                return;
            }

            // The same index arithmetic is applied to the model list, which relies on it having
            // the same order as the view model collection.
            var items = reportModel.VariableGroupList.ToList();
            if (dragIndex < dropIndex)
            {
                items.Insert(dropIndex + 1, dragViewModel.OfmModel);
                items.RemoveAt(dragIndex);
            }
            else
            {
                var nextDragIndex = dragIndex + 1;
                if (items.Count + 1 > nextDragIndex)
                {
                    items.Insert(dropIndex, dragViewModel.OfmModel);
                    items.RemoveAt(nextDragIndex);
                }
            }

            // A fresh OfmList is built and assigned, so the VariableGroupList property setter runs
            // instead of only the list contents changing.
            var variableGroupList = new OfmList<Model.OfmVariableGroup>();
            foreach (var item in items)
            {
                variableGroupList.Add(item as OfmVariableGroup);
            }

            reportModel.VariableGroupList = variableGroupList;
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
            // Recalculates using the view model captured by the preceding drop.
            this.viewModel?.ReCalculateResultsInternal(true);
        }
    }
}
