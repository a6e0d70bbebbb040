/*
 * Moves a variable between variable groups by drag and drop, or repositions it within one group.
 * The drop handler resolves the dragged variable, its source group and the target group from the
 * DataContexts of nearby ListBox and Grid elements. It then moves the OfmEntityColumnContainer
 * from the source group's EntityColumnContainers to the target's and marks the target group as
 * visible and not a placeholder. Last, it captures the owning ReportViewModel so the drag-end
 * handler can recalculate results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.DragDrop;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.Model;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Report.Views
{
    public partial class VariableGrid
    {
        /// <summary>
        /// Bindable source for the categories shown by the grid; defaults to null.
        /// </summary>
        public static readonly DependencyProperty CategoriesItemsSourceProperty = DependencyProperty.Register("CategoriesItemsSource", typeof(IEnumerable<Object>), typeof(VariableGrid), new PropertyMetadata(null));

        /// <summary>
        /// Set only at the end of a drop that found the outer report list box; DragSourceOnDragEnd
        /// uses it to recalculate.
        /// </summary>
        private ReportViewModel viewModel;

        public IEnumerable<Object> CategoriesItemsSource
        {
            get { return (IEnumerable<Object>)GetValue(CategoriesItemsSourceProperty); }
            set { SetValue(CategoriesItemsSourceProperty, value); }
        }

        public VariableGrid()
        {
            this.InitializeComponent();
        }

        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            var dragDropEventArgs = (DragDropEventArgs)e;
            var dragSource = dragDropEventArgs.DragSource as FrameworkElement;
            var categoryModel = dragSource?.DataContext as ReportEntityContainerViewModel;
            if (categoryModel == null)
            {
                return;
            }

            // The variable's own list box yields the source items; its DataContext is read later
            // as the source group.
            var dragSourceControl = Infragistics.Windows.Utilities.GetAncestorFromType(dragSource, typeof(ListBox), false) as ListBox;
            var firstCategory = dragSourceControl?.ItemsSource as OfmListViewModel;
            if (firstCategory == null)
            {
                return;
            }

            var dropTarget = dragDropEventArgs.DropTarget as FrameworkElement;
            if (dropTarget == null)
            {
                return;
            }

            var secondCategory = dropTarget.DataContext as ReportEntityContainerViewModel;

            ListBox dropTargetControl;
            // A drop on a Grid (for example a group area) uses the first ListBox inside it. A drop
            // on an item uses the ListBox that contains it.
            if (dragDropEventArgs.DropTarget is Grid)
            {
                dropTargetControl = WPFUtility.FindVisualChildren<ListBox>(dropTarget).FirstOrDefault();
            }
            else
            {
                dropTargetControl = Infragistics.Windows.Utilities.GetAncestorFromType(dropTarget, typeof(ListBox), false) as ListBox;
            }

            var secondScope = dropTargetControl?.ItemsSource as OfmListViewModel;
            if (secondScope == null)
            {
                return;
            }

            // With no variable under the drop point, such as a drop on the group's Grid, the
            // variable is inserted at the front.
            var dropIndex = secondCategory == null ? 0 : secondScope.IndexOf(secondCategory);

            var dragItem = dragSourceControl.DataContext as ReportVariableGroupViewModel;
            if (dragItem == null)
            {
                return;
            }

            var container = dragItem.OfmModel as OfmVariableGroup;
            if (container == null)
            {
                return;
            }

            // The drop ListBox's DataContext is tried first, then the drop target's own
            // DataContext.
            var dropItem = dropTargetControl.DataContext as ReportVariableGroupViewModel;
            if (dropItem == null)
            {
                dropItem = dropTarget.DataContext as ReportVariableGroupViewModel;
                if (dropItem == null)
                {
                    return;
                }
            }

            var dropContainer = dropItem.OfmModel as OfmVariableGroup;
            if (dropContainer == null)
            {
                return;
            }

            var variable = categoryModel.OfmModel as OfmEntityColumnContainer;
            if (variable == null)
            {
                return;
            }

            // The variable is removed before it is inserted, so within one group it moves and is
            // not duplicated; dropIndex was computed before the removal.
            container.EntityColumnContainers.Remove(variable);
            dropContainer.EntityColumnContainers.Insert(dropIndex, variable);

            // fix duplication
            dropItem.IsVisible = true;
            // A placeholder group that receives a variable becomes a real, shown group.
            dropItem.IsPlaceholder = false;

            // The ListBox enclosing the group's variable list is the report editor's list, whose
            // DataContext is the ReportViewModel.
            var reportEditor = Infragistics.Windows.Utilities.GetAncestorFromType(dropTargetControl, typeof(ListBox), false) as ListBox;
            if (reportEditor == null)
            {
                return;
            }

            this.viewModel = reportEditor.DataContext as ReportViewModel;
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
            // Runs after the drop, so results reflect the new group contents.
            this.viewModel?.ReCalculateResultsInternal(true);
        }

        private void DragSourceOnDragStart(object sender, DragDropEventArgs e)
        {
        }
    }
}
