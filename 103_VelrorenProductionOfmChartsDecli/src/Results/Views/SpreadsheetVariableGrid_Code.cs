/*
 * Part of SpreadsheetVariableGrid that adds a CategoriesItemsSource dependency property and
 * handles dropping variable items between list boxes. On a drop it resolves the dragged and target
 * ContainerVariableViewModels and the list boxes holding them, then finds the insert position. It
 * then moves the item by removing it from the source DcaViewModel's Variables and inserting it
 * into the target's. The drag start and end handlers have no body.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Infragistics.Controls.Editors;
using Infragistics.DragDrop;
using Infragistics.Windows;

using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results.Views
{
    public partial class SpreadsheetVariableGrid
    {
        /// <summary>
        /// Registered with a null default and no change callback.
        /// </summary>
        public static readonly DependencyProperty CategoriesItemsSourceProperty =
            DependencyProperty.Register("CategoriesItemsSource", typeof(IEnumerable<object>), typeof(SpreadsheetVariableGrid), new PropertyMetadata(null));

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

        #region Constructors

        /// <summary>
        ///   Constructor
        /// </summary>
        public SpreadsheetVariableGrid()
        {
            InitializeComponent();
        }
        
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Each guard returns silently, leaving both lists unchanged, when an element, view model
        /// or list collection cannot be resolved.
        /// </summary>
        private void DragSourceOnDrop(object sender, DropEventArgs e)
        {
            var dragSource = ((DragDropEventArgs)e).DragSource as FrameworkElement;
            var dragSourceCvvm = dragSource?.DataContext as ContainerVariableViewModel;
            if (dragSourceCvvm == null) return;

            var dropTarget = ((DragDropEventArgs)e).DropTarget as FrameworkElement;
            if (dropTarget == null) return;

            var dropTargetCvvm = dropTarget.DataContext as ContainerVariableViewModel;

            // Walks up the visual tree to the containing ListBox; its ItemsSource must be an
            // IList<ContainerVariableViewModel>.
            var sourceListbox = Utilities.GetAncestorFromType(dragSource, typeof(ListBox), false) as ListBox;
            var sourceCollection = sourceListbox?.ItemsSource as IList<ContainerVariableViewModel>;

            if (sourceCollection == null) return;

            var targetListbox = Utilities.GetAncestorFromType(dropTarget, typeof(ListBox), false) as ListBox;
            var targetCollection = targetListbox?.ItemsSource as IList<ContainerVariableViewModel>;

            if (targetCollection == null) return;

            // Dropping on empty list area gives index 0, the top of the list. The index is taken
            // before the removal, so within one list dragging item 0 onto item 2 removes it and
            // inserts it at 2, just after the former item 2.
            var index = dropTargetCvvm == null ? 0 : targetCollection.IndexOf(dropTargetCvvm);

            var sourceViewModel = sourceListbox.DataContext as DcaViewModel;
            var targetViewModel = targetListbox.DataContext as DcaViewModel;
            // Edits go through each list box's DcaViewModel Variables, not the ItemsSource lists;
            // a side whose DataContext is not a DcaViewModel is skipped.
            sourceViewModel?.Variables.Remove(dragSourceCvvm);
            targetViewModel?.Variables.Insert(index, dragSourceCvvm);
        }

        private void DragSourceOnDragEnd(object sender, DragDropEventArgs e)
        {
        }

        private void DragSourceOnDragStart(object sender, DragDropEventArgs e)
        {
        }

        #endregion

    }
}
